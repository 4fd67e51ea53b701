// Small working replacement for the piece of the UnityScript runtime that the scripts converted
// from UnityScript call: UnityScript's growable Array.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growable array of any values.</summary>
	public class Array
	{
		private List<object> items = new List<object>();
		public void Add(object value) { items.Add(value); }
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } }
	}
}
