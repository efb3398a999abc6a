// Stand-in for Unity's UnityEngine.Events and UnityEngine.UI: an event with listeners, a button that
// raises its onClick when clicked, and an image that holds a sprite. Nothing is drawn.

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction listeners;

        public void AddListener(UnityAction call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : MonoBehaviour
    {
        // A property, so Instantiate gives each copy an event of its own.
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
