// Stand-in for the Unity engine's UI (UnityEngine.UI) and events (UnityEngine.Events): a change of a
// Text's text or an Image's sprite is printed as a player would see it.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Unity's UI and events are imitated in memory.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.Networking { }

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shown = "";

        public string text
        {
            get { return shown; }
            set
            {
                if (shown == value)
                    return;
                shown = value;
                PlayerLoop.Show(name + " = " + value);
            }
        }
    }

    public class Image : Behaviour
    {
        Sprite shown;
        public float fillAmount = 1;

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                if (shown == value)
                    return;
                shown = value;
                PlayerLoop.Show(name + " sprite " + value?.name);
            }
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override Component Copy()
        {
            var copy = (Button)base.Copy();
            // The clone keeps every listener; Unity's Instantiate drops listeners added with
            // AddListener.
            copy.onClick = new ButtonClickedEvent { listeners = new List<UnityAction>(onClick.listeners) };
            return copy;
        }
    }

    /// <summary>The typed text is shown by its textComponent.</summary>
    public class InputField : Behaviour
    {
        public Text textComponent;

        public string text
        {
            get { return textComponent.text; }
            set { textComponent.text = value; }
        }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
        public int numberOfSteps;
    }
}
