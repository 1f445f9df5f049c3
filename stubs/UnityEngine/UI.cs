// Stand-in for the Unity engine, written from what the game's scripts call: a text field and the
// event system that says which object has the keyboard.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class InputField : Component
	{
		public string text = "";

		public bool isFocused { get { return EventSystem.current.currentSelectedGameObject == gameObject; } }

		public void Select()
		{
			EventSystem.current.SetSelectedGameObject(gameObject, null);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			Select();
		}

		// The stand-in draws no caret: a field always shows its text from the start.
		public void MoveTextStart(bool shift)
		{
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;

		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			currentSelectedGameObject = selected;
		}
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}
	}
}
