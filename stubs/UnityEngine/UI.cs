// Stand-in for Unity's UI (UnityEngine.UI) and pointer events (UnityEngine.EventSystems): components keep their state;
// the host (example/) sends the pointer events.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Dropdown : Behaviour
	{
		public int value;
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
