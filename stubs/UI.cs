// Stand-in for Unity's UI and events modules (Text, Image, Button, Slider, UnityEvent): behaviours
// that hold their values; a host clicks a Button by invoking onClick. Not the engine.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                try
                {
                    call();
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public bool preserveAspect;
        public float fillAmount = 1f;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// A plain field: no clamping and no change event, whereas Unity's Slider clamps value
        /// between its minimum and maximum.
        /// </summary>
        public float value;
    }
}
