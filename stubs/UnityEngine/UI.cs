// Stand-in for UnityEngine.UI and UnityEngine.EventSystems: the UI components as data with their events
// (a click is Button.onClick, a toggle's change is onValueChanged), and the selection of the EventSystem.
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;

        // Without a font renderer, a character is half the font size wide and a line 1.15 times it high.
        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in (text ?? "").Split('\n'))
                {
                    longest = Math.Max(longest, line.Length);
                }
                return longest * fontSize * 0.5f;
            }
        }

        public float preferredHeight
        {
            get { return (text ?? "").Split('\n').Length * fontSize * 1.15f; }
        }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
        public Sprite disabledSprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;

        public Image image
        {
            // Unity's Selectable.image is the target graphic as an Image; this stub instead looks
            // up an Image on the same GameObject, so it can return one where no target graphic is
            // set.
            get { return GetComponent<Image>(); }
        }

        public void Select()
        {
            EventSystem.current?.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on = true;

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        public ScrollEvent onValueChanged = new ScrollEvent();
        float current;

        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (v != current)
                {
                    current = v;
                    onValueChanged.Invoke(v);
                }
            }
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour, IEngineComponent
    {
        public GameObject firstSelectedGameObject;
        GameObject selected;

        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject
        {
            get { return selected; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            // Only stores the object; Unity also sends deselect and select events to the old and
            // new selection, which this stub never does.
            this.selected = selected;
        }

        void IEngineComponent.OnActivate()
        {
            current = this;
            if (selected == null)
            {
                selected = firstSelectedGameObject;
            }
        }
    }
}
