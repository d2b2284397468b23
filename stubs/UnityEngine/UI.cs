// Stands in for the Unity engine's UI: the text, image and raw image that src/ fills, and the
// event system that tells whether the pointer is over UI.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private bool isPointerOverUI;

        /// <summary>
        /// Set anew by Engine.Reset.
        /// </summary>
        public static EventSystem current { get; set; } = new EventSystem();

        public bool IsPointerOverGameObject()
        {
            return isPointerOverUI;
        }

        /// <summary>
        /// Stand-in only: the host says whether the pointer is over a UI object.
        /// </summary>
        public void SetPointerOverGameObject(bool isOver)
        {
            isPointerOverUI = isOver;
        }
    }

    public interface IEventSystemHandler
    {
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    public struct RaycastResult
    {
    }
}
