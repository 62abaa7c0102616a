// Stand-in for UnityEngine.UI (Unity's UI is not on this machine). There is no screen: every change of a
// Text is printed as "name: text".
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1f;
		public bool raycastTarget = true;
	}

	public class Text : Behaviour
	{
		string value = "";
		public string text
		{
			get { return value; }
			set { if (value != this.value) { this.value = value; Console.WriteLine(name + ": " + value); } }
		}
	}

	public class Button : Behaviour { }
	public class GridLayoutGroup : Behaviour { }
}
