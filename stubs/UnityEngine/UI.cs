// Stand-in for Unity's UI and event system: Text, Image and Button (UnityEngine.UI), the pointer
// handlers (UnityEngine.EventSystems), and the empty UnityEngine.SocialPlatforms that two scripts
// name in a using. The player draws nothing: its `show` command prints what these hold.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>Clamped to 0..1, as in Unity.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp(value, 0, 1); }
		}
	}

	public class Button : Behaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			Action listeners;

			public void AddListener(Action call)
			{
				listeners += call;
			}

			public void Invoke()
			{
				if (listeners != null)
					listeners();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SocialPlatforms
{
}
