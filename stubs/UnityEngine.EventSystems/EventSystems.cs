// Stand-in for Unity's event system (UnityEngine.EventSystems): the handler interfaces the game
// implements, and the pointer delivery that the host's part calls with the player's taps.
using System;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerEnterHandler : IEventSystemHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler : IEventSystemHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public class PointerEventData
	{
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public bool dragging { get; set; }
	}

	/// <summary>
	/// Delivers a pointer event to the handlers of the first object, up from the target through its
	/// parents, that has one. A press enters and presses; a release lets go of the pressed object
	/// and leaves it, as a touch does.
	/// </summary>
	public static class EventSystem
	{
		private static GameObject pressed;

		public static void Press(GameObject target, Vector2 position)
		{
			Input.mousePosition = position;
			pressed = target;
			PointerEventData data = new PointerEventData { position = position };
			Send<IPointerEnterHandler>(target, handler => handler.OnPointerEnter(data));
			Send<IPointerDownHandler>(target, handler => handler.OnPointerDown(data));
		}

		public static void Release(Vector2 position)
		{
			Input.Release(position);
			PointerEventData data = new PointerEventData { position = position };
			if (pressed != null)
			{
				Send<IPointerUpHandler>(pressed, handler => handler.OnPointerUp(data));
				Send<IPointerExitHandler>(pressed, handler => handler.OnPointerExit(data));
			}
			pressed = null;
		}

		public static void Drag(GameObject target, Vector2 delta)
		{
			PointerEventData data = new PointerEventData { delta = delta, dragging = true };
			Send<IDragHandler>(target, handler => handler.OnDrag(data));
		}

		internal static void Clear()
		{
			pressed = null;
		}

		private static void Send<T>(GameObject target, Action<T> call)
		{
			for (Transform t = target.transform; t != null; t = t.parent)
			{
				T[] handlers = t.gameObject.GetComponents<T>();
				foreach (T handler in handlers)
				{
					call(handler);
				}
				if (handlers.Length > 0)
				{
					return;
				}
			}
		}
	}
}
