// Stand-in for the Unity engine (not Unity itself): only the members that the menu's scripts and the start call.
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // Created inactive, as a scene's disabled object; SetActive(true) runs OnEnable of its components in the order they were added.
    public class GameObject(string name)
    {
        public string name = name;
        public bool activeSelf { get; private set; }
        private readonly List<MonoBehaviour> components = new();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            // Deactivating calls no OnDisable here, unlike Unity, which calls it on each enabled
            // component.
            if (!value) return;
            foreach (var component in components)
                component.GetType().GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Texture2D
    {
        public string name;
    }

    public readonly record struct Color(float r, float g, float b, float a)
    {
        public static Color black => new(0, 0, 0, 1);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}
