// Stand-in for Unity's UI Toolkit (not Unity itself): only the members that the menu's scripts and the start call.
using System.Xml.Linq;

namespace UnityEngine.UIElements
{
    // Builds a fresh element tree from its UXML file each time it is enabled, as Unity does.
    public class UIDocument : MonoBehaviour
    {
        public string uxmlPath;
        public VisualElement rootVisualElement { get; private set; }

        private void OnEnable() => rootVisualElement = Read(XElement.Load(uxmlPath));

        private static VisualElement Read(XElement xml)
        {
            VisualElement element = xml.Name.LocalName switch
            {
                "Button" => new Button(),
                "Label" => new Label(),
                "Toggle" => new Toggle { label = (string)xml.Attribute("label") },
                _ => new VisualElement()
            };
            element.name = (string)xml.Attribute("name");
            element.classes.AddRange(((string)xml.Attribute("class") ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries));
            if (element is TextElement textElement) textElement.text = (string)xml.Attribute("text");
            element.children.AddRange(xml.Elements().Select(Read));
            return element;
        }
    }

    public delegate void EventCallback<in TEvent>(TEvent evt);

    public class EventBase { }
    public class PointerEnterEvent : EventBase { }
    public class PointerLeaveEvent : EventBase { }
    public class ClickEvent : EventBase { }

    public class ChangeEvent<T> : EventBase
    {
        public T newValue;
    }

    public enum Visibility { Visible, Hidden }

    public readonly struct StyleBackground(Texture2D texture)
    {
        public readonly Texture2D texture = texture;

        public static implicit operator StyleBackground(Texture2D texture) => new(texture);
    }

    // Inline style: null where none is set.
    public class Style
    {
        public Visibility? visibility;
        public StyleBackground backgroundImage;
        public Color? backgroundColor;
        public float? fontSize;
    }

    public readonly record struct ResolvedStyle(Visibility visibility, float fontSize);

    public readonly struct UQueryBuilder<T>(IEnumerable<T> elements) where T : VisualElement
    {
        public UQueryBuilder<T> Class(string className) => new(elements.Where(e => e.classes.Contains(className)));

        public List<T> ToList() => elements.ToList();
    }

    public class VisualElement
    {
        public string name;
        public readonly List<string> classes = new();
        public readonly List<VisualElement> children = new();
        public readonly Style style = new();
        private readonly List<Action<EventBase>> callbacks = new();

        // The inline style where one is set, else Unity's defaults.
        public ResolvedStyle resolvedStyle => new(style.visibility ?? Visibility.Visible, style.fontSize ?? 12);

        private IEnumerable<VisualElement> Descendants() => children.SelectMany(child => child.Descendants().Prepend(child));

        public UQueryBuilder<T> Query<T>() where T : VisualElement => new(Descendants().OfType<T>());

        public T Q<T>(string name) where T : VisualElement => Descendants().OfType<T>().FirstOrDefault(e => e.name == name);

        public VisualElement Q(string name) => Q<VisualElement>(name);

        public void RegisterCallback<TEvent>(EventCallback<TEvent> callback) where TEvent : EventBase =>
            callbacks.Add(evt => { if (evt is TEvent typed) callback(typed); });

        /// <summary>
        /// Runs only this element's own callbacks, immediately and in registration order. Unity
        /// instead queues the event and propagates it, trickling down and bubbling up through the
        /// parent elements.
        /// </summary>
        public virtual void SendEvent(EventBase evt)
        {
            foreach (var callback in callbacks) callback(evt);
        }
    }

    public class TextElement : VisualElement
    {
        public string text;
    }

    public class Label : TextElement { }

    public class Button : TextElement
    {
        public event Action clicked;

        public override void SendEvent(EventBase evt)
        {
            base.SendEvent(evt);
            if (evt is ClickEvent) clicked?.Invoke();
        }
    }

    public class Toggle : VisualElement
    {
        public string label;
        public bool value;

        public void RegisterValueChangedCallback(EventCallback<ChangeEvent<bool>> callback) => RegisterCallback(callback);

        public override void SendEvent(EventBase evt)
        {
            base.SendEvent(evt);
            if (evt is not ClickEvent) return;
            value = !value;
            base.SendEvent(new ChangeEvent<bool> { newValue = value });
        }
    }
}
