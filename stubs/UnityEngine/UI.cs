// Stand-in for the Unity engine's UI: images, texts and rect transforms that hold state only.
namespace UnityEngine
{
    public class RectTransform : Component
    {
        public Vector2 sizeDelta, anchoredPosition;
        public Vector3 position;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill;
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => color = targetColor;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
