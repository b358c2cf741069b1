// Stand-in for Unity's UI and TextMesh Pro components (UnityEngine.UI, TMPro): state holders.
// UnityEngine.EventSystems and UnityEngine.Animations hold one placeholder type each, so that the
// scripts' `using` lines build.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour
    {
        public float minValue = 0f;
        public float maxValue = 1f;
        float sliderValue;

        public float value { get { return sliderValue; } set { sliderValue = Mathf.Clamp(value, minValue, maxValue); } }
    }

    public class Scrollbar : Behaviour
    {
        // Host surface: what the scroll view does with the value, 1 at the top: the content moves up by (1 - value) * scrollRange.
        public Transform content;
        public float scrollRange;
        float scrollValue;

        public float value
        {
            get { return scrollValue; }
            set
            {
                scrollValue = Mathf.Clamp01(value);
                content.localPosition = new Vector3(content.localPosition.x, (1 - scrollValue) * scrollRange, content.localPosition.z);
            }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}

namespace UnityEngine.Animations
{
    public class ParentConstraint : Behaviour
    {
    }
}
