// Stand-in for the Unity engine's UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems:
// the UI components keep the values the game sets; Button and Slider call their listeners when the
// host presses or slides them. There is no renderer.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		[NonSerialized] List<UnityAction> m_Calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { m_Calls.Add(call); }
		public void RemoveListener(UnityAction call) { m_Calls.Remove(call); }
		public void RemoveAllListeners() { m_Calls.Clear(); }
		public void Invoke() { foreach (UnityAction a in m_Calls.ToArray()) Guard(() => a()); }
		internal static void Guard(Action a) { try { a(); } catch (Exception e) { Runtime.LogException(e is System.Reflection.TargetInvocationException t ? t.InnerException : e); } }
	}

	public class UnityEvent<T0>
	{
		[NonSerialized] List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
		public void RemoveAllListeners() { m_Calls.Clear(); }
		public void Invoke(T0 arg) { foreach (UnityAction<T0> a in m_Calls.ToArray()) UnityEvent.Guard(() => a(arg)); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour { }

	public abstract class AbstractEventData { }

	public class BaseEventData : AbstractEventData
	{
		/// <summary>
		/// The event system argument is dropped in this stub, unlike Unity, which keeps it for the
		/// data's currentInputModule and selectedObject.
		/// </summary>
		public BaseEventData(EventSystem eventSystem) { }
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static T ValidateEventData<T>(BaseEventData data) where T : class
		{
			if (!(data is T t)) throw new ArgumentException("Invalid type: " + data.GetType() + " passed to event expecting " + typeof(T));
			return t;
		}

		/// Calls the function on every active component of the object that implements T.
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			bool any = false;
			foreach (T h in target.GetComponents<T>())
			{
				if (h is Behaviour b && !b.isActiveAndEnabled) continue;
				any = true;
				UnityEvent.Guard(() => functor(h, eventData));
			}
			return any;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public Material material;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Sprite overrideSprite;
		public Type type;
		public float fillAmount = 1.0f;
		public bool preserveAspect;
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which resizes the RectTransform to the pixel
		/// size of the shown sprite.
		/// </summary>
		public void SetNativeSize() { }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		/// <summary>
		/// Only the flag is read in this stub, unlike Unity, which also gives false when a parent
		/// CanvasGroup disallows interaction.
		/// </summary>
		public bool IsInteractable() { return interactable; }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		[NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		[NonSerialized] public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0;
		public float maxValue = 1;
		[SerializeField] float m_Value;
		public float value
		{
			get { return m_Value; }
			set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
		}
	}

	public class ToggleGroup : UIBehaviour { }

	public class ScrollRect : UIBehaviour
	{
		public float horizontalNormalizedPosition;
		public float verticalNormalizedPosition;
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// The game imports this namespace and uses nothing from it.
	internal static class Social { }
}
