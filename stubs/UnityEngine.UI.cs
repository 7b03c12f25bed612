// Plain stand-in for Unity's UI module (UnityEngine.UI), part of the engine stand-in: the UI is not
// drawn, its components only keep what the scripts set.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount = 1f;
    }
}
