// Stand-in for Unity's UI and events (namespaces UnityEngine.UI, UnityEngine.Events): the members the game's
// scripts call. Nothing is drawn; the host (example/) prints the texts and clicks the buttons.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T arg);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction a) => listeners.Add(a);
        public void RemoveListener(UnityAction a) => listeners.Remove(a);
        public void RemoveAllListeners() => listeners.Clear();
        /// <summary>Calls a copy of the list, so a listener may remove listeners.</summary>
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T>
    {
        readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> a) => listeners.Add(a);
        public void RemoveListener(UnityAction<T> a) => listeners.Remove(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T arg) { foreach (UnityAction<T> a in listeners.ToArray()) a(arg); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
    }

    /// <summary>A click (the host's) does nothing on an inactive or non-interactable button.</summary>
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class InputField : MonoBehaviour
    {
        [SerializeField]
        string m_Text = "";
        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();

        /// <summary>Setting a different text raises onValueChanged.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value) return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
