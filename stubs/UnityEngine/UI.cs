// Stand-in for Unity's UI: a text label and a button whose handler the start calls on a tap.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Button : Behaviour
	{
		/// <summary>The handler wired in the scene, as the button's On Click list does in Unity.</summary>
		public Action onClick = () => { };
	}
}
