// Small working replacement for the pieces of the UnityScript and Boo runtimes that the scripts
// converted from UnityScript call: UnityScript's growable Array and Boo's string addition.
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

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's + on two values: strings are joined.</summary>
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
	}
}
