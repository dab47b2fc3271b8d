// Stand-in for Unity's UI (UnityEngine.UI): images, texts, input fields and buttons that only hold
// their state; the host clicks a button through onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
		public float fillAmount = 1f;

		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (Action a in listeners.ToArray()) a();
			}
		}
	}
}
