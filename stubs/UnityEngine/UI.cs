// Stand-in for Unity's UI packages (UnityEngine.UI graphics, UnityEngine.EventSystems selection,
// UnityEngine.Audio's mixer) and the namespaces scripts name only in using lines. They keep the
// values scripts set; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        internal override bool usesRect => true;

        public Color color { internal get; set; } = new Color(1, 1, 1, 1);
        public float fillAmount { internal get; set; } = 1f;
        public Sprite sprite { internal get; set; }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class RawImage : Behaviour
    {
        internal override bool usesRect => true;

        public Rect uvRect { internal get; set; }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Slider : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        internal GameObject selected;

        public static EventSystem current => Object.FindObjectOfType<EventSystem>();

        public void SetSelectedGameObject(GameObject selected) => this.selected = selected;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        internal readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }
    }
}

// Named only in using lines; a namespace needs a type to exist in an assembly.
namespace UnityEngine.SocialPlatforms
{
    internal static class Namespace
    {
    }
}

// Named only in using lines; a namespace needs a type to exist in an assembly.
namespace Unity
{
    internal static class Namespace
    {
    }
}
