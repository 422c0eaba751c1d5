// A plain stand-in of Unity's UI and events: a click calls the listeners; an image holds its sprite.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
