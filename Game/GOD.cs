/*
 * Cycles three sprites between a default look and randomly chosen dialog, emotion and god
 * pictures. Start launches Timer, which shows entry 0 of each name array after a wait, then after
 * four more seconds picks a random picture through whatPic. TransPic sets that picture and starts
 * Timer again, so the loop never ends; ClickGod joins it with picture 18 or 19.
 */
using UnityEngine;
using System.Collections;


	[System.Serializable]
public class GOD : MonoBehaviour
{
	public UISprite DialogPic;
		public UISprite GodPic;
		public UISprite EmotionPic;
		/// <summary>
		/// Counter shared by every running Timer; a second Timer started during a first one's
		/// opening wait pushes it to 2.
		/// </summary>
		public int InTime;
		public string[] DPicname;
		public string[] GPicname;
		public string[] EPicname;

		public virtual IEnumerator Timer(int T)
		{
			InTime++;

			if (InTime == 2)
			{
				yield return new WaitForSeconds(3);
				InTime = 0;

			}

			if (InTime == 1)
			{
				yield return new WaitForSeconds(3);
			}

			// An older Timer that wakes while a newer one holds InTime at 2 skips this block and
			// ends.
			if (InTime < 2)
			{

				DialogPic.spriteName = DPicname [0];
				EmotionPic.spriteName = EPicname [0];
				GodPic.spriteName = GPicname [0];
				InTime = 0;

				yield return new WaitForSeconds(4);
			

				whatPic (T);
			}


		}

		// Use this for initialization
		public virtual void Start ()
		{
		
			StartCoroutine(Timer(0));
		}
		
		// Update is called once per frame
		public virtual void Update ()
		{
			// Each missing sprite is looked up once by object name and kept afterwards.
			if (!DialogPic)
			DialogPic = (UISprite)GameObject.Find("Dialog").GetComponent(typeof(UISprite));
				
			if (!GodPic)
				GodPic = (UISprite)GameObject.Find("God").GetComponent(typeof(UISprite));
				
			if (!EmotionPic)
				EmotionPic = (UISprite)GameObject.Find("Emotion").GetComponent(typeof(UISprite));

		}

		public virtual void whatPic(int N)
		{
		// The integer overload excludes the upper bound, so this gives 1 to 10.
		TransPic (Random.Range (1, 11));

		}

		public virtual void ClickGod()
		{
			// Gives 18 or 19, so DPicname needs at least 20 entries.
			TransPic (Random.Range (18, 20));
		}

		public virtual void TransPic(int PicNum)
		{
			DialogPic.spriteName = DPicname[PicNum];
			
			// Numbers with no case (3, 5, 10, 19) change only the dialog sprite.
			switch (PicNum)
			{
			case 01:
				{
					EmotionPic.spriteName = EPicname[3];
					GodPic.spriteName = GPicname[1];
					break;
				}
				
			case 02:
				{
					EmotionPic.spriteName = EPicname[0];
					GodPic.spriteName = GPicname[1];
					break;
				}
				
				
			case 04:
				{
					EmotionPic.spriteName = EPicname[2];
					GodPic.spriteName = GPicname[1];
					break;
				}
				
				
				
			case 06:
				{
					EmotionPic.spriteName = EPicname[0];
					GodPic.spriteName = GPicname[3];
					break;
				}
				
			case 07:
				{
					EmotionPic.spriteName = EPicname[0];
					GodPic.spriteName = GPicname[2];
					break;
				}
			case 08:
				{
					EmotionPic.spriteName = EPicname[0];
					GodPic.spriteName = GPicname[0];
					break;
				}
				
				
			case 09:
				{
					EmotionPic.spriteName = EPicname[1];
					GodPic.spriteName = GPicname[0];
					break;
				}
				
				
			case 12:
				{
					EmotionPic.spriteName = EPicname[4];
					GodPic.spriteName = GPicname[2];
					break;
				}
				
				
			case 13:
				{
					EmotionPic.spriteName = EPicname[3];
					GodPic.spriteName = GPicname[4];
					break;
				}
				
				
				
			case 18:
				{
					EmotionPic.spriteName = EPicname[5];
					GodPic.spriteName = GPicname[3];
					break;
				}
				
			}
			


			StartCoroutine(Timer(PicNum));
		}


	}
