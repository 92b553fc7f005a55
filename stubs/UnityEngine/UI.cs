// Stand-in for the Unity engine's UI, TextMeshPro and EventSystems, not the engine: UI state only,
// drawn nowhere. The host clicks buttons by calling the scripts' public On... methods.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Calls set up as in the inspector (an object and its method's name), which
    /// Instantiate points at the clones, and calls added at run time, which it drops.</summary>
    public abstract class UnityEventBase
    {
        internal List<(Object target, string method)> persistent = new List<(Object, string)>();

        public void AddPersistentListener(Object target, string method) => persistent.Add((target, method));

        internal UnityEventBase CloneWith(Func<object, object> remap)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var (target, method) in persistent) copy.persistent.Add(((Object)remap(target), method));
            return copy;
        }

        protected void InvokePersistent(object[] args)
        {
            foreach (var (target, method) in persistent.ToArray())
            {
                System.Reflection.MethodInfo m = target.GetType().GetMethod(method);
                m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() { InvokePersistent(null); foreach (Action a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        /// <summary>
        /// Unlike Unity's UnityEvent&lt;T0&gt;, there is no AddListener here, so only persistent
        /// calls run.
        /// </summary>
        public void Invoke(T0 arg) => InvokePersistent(new object[] { arg });
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public abstract class AbstractEventData { }
    public class BaseEventData : AbstractEventData { }

    public class PointerEventData : BaseEventData
    {
        public RaycastResult pointerCurrentRaycast { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public Vector2 screenPosition { get; set; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>
        /// This is empty here. In Unity it makes the object the EventSystem's current selection.
        /// </summary>
        public virtual void Select() { }
    }

    public class Button : Selectable
    {
        /// <summary>
        /// Nothing in this stub invokes onClick, because no pointer input reaches buttons, unlike
        /// in Unity.
        /// </summary>
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>Setting a new value raises onValueChanged, as in Unity.</summary>
    public class Slider : Selectable
    {
        private float valueField;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;

        public virtual float value
        {
            get => valueField;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == valueField) return;
                valueField = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text { }
}
