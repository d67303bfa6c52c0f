// Stand-in for Unity's UI, EventSystems, Canvas and Animator, written for this project; not
// Unity's code. UI components hold their state and raise their events; nothing is drawn. The
// host's taps reach the pointer handlers through EventSystem.Tap, as Unity's event system would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;

        public int renderOrder
        {
            get { return sortingOrder; }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas parentCanvas = transform.parent != null ? transform.parent.GetComponentInParent<Canvas>() : null;
                return parentCanvas != null ? parentCanvas.rootCanvas : this;
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Animator : Behaviour
    {
        internal readonly HashSet<string> triggers = new HashSet<string>();
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public float speed = 1f;

        public void SetTrigger(string name)
        {
            // Nothing consumes the trigger: it stays set until ResetTrigger, whereas Unity clears
            // it when a transition uses it.
            triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object value) && (bool) value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void Play(string stateName)
        {
            // No state is played: the name is only stored under the parameter key "state", so a
            // parameter of that name and Play overwrite each other.
            parameters["state"] = stateName;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
        public GameObject pointerPress;
        public int pointerId;
    }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class EventSystem : UIBehaviour
    {
        public int pixelDragThreshold = 10;

        // Host input: a touch on the object, as the input module sends it: pointer enter and down,
        // then up, click and exit at the position, each to the nearest object up its hierarchy that
        // handles it.
        public static void Tap(GameObject target, Vector2 position)
        {
            // No raycast picks the target, so Graphic.raycastTarget and CanvasGroup.blocksRaycasts
            // are not consulted as they are in Unity's event system.
            var data = new PointerEventData { pointerPress = target, position = position, pressPosition = position };
            Input.AddTap(data.position);
            // Enter and exit reach only the nearest object that handles them, but Unity's input
            // module sends them to every object from the target up the hierarchy.
            Send<IPointerEnterHandler>(target, h => h.OnPointerEnter(data));
            Send<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
            Send<IPointerClickHandler>(target, h => h.OnPointerClick(data));
            Send<IPointerExitHandler>(target, h => h.OnPointerExit(data));
        }

        private static void Send<T>(GameObject target, Action<T> handle)
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                List<T> handlers = t.gameObject.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToList();
                if (handlers.Count > 0)
                {
                    foreach (T handler in handlers)
                    {
                        try
                        {
                            handle(handler);
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e);
                        }
                    }
                    return;
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public virtual void SetAllDirty()
        {
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public Sprite sprite;
        public Type type;
        public float fillAmount = 1f;
        public bool preserveAspect;

        /// <summary>
        /// Does nothing here, where Unity resizes the RectTransform to the sprite's size.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Text : MaskableGraphic
    {
        public string text = string.Empty;
        public Font font;
        public int fontSize = 14;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;

        public bool IsInteractable()
        {
            // Unlike Unity, a parent CanvasGroup's interactable flag is ignored, and a disabled
            // Selectable counts as not interactable, where Unity's check leaves that to callers
            // such as Button.
            return interactable && isActiveAndEnabled;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable())
            {
                m_OnClick.Invoke();
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        /// <summary>
        /// Setting these moves nothing here, while in Unity they scroll the content.
        /// </summary>
        public float verticalNormalizedPosition;
        public float horizontalNormalizedPosition;
        public bool vertical = true;
        public bool horizontal;
    }
}

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] private bool m_IsOn;

        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn != value)
                {
                    m_IsOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            m_IsOn = value;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable())
            {
                isOn = !isOn;
            }
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [SerializeField] private string m_Text = string.Empty;

        public int characterLimit;
        public OnValidateInput onValidateInput;
        public Text textComponent;
        public Graphic placeholder;
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        public string text
        {
            get { return m_Text; }
            set
            {
                string newText = characterLimit > 0 && value != null && value.Length > characterLimit ? value.Substring(0, characterLimit) : value ?? string.Empty;
                if (newText != m_Text)
                {
                    m_Text = newText;
                    onValueChanged.Invoke(newText);
                }
            }
        }

        // Host input: the player types the text character by character, as the keyboard would
        // send it, then ends the edit.
        public void TypeAndEndEdit(string typed)
        {
            text = string.Empty;
            foreach (char c in typed)
            {
                char added = onValidateInput != null ? onValidateInput(text, text.Length, c) : c;
                if (added != '\0' && (characterLimit <= 0 || text.Length < characterLimit))
                {
                    text += added;
                }
            }
            onEndEdit.Invoke(text);
        }
    }
}
