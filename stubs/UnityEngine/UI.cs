// Stand-in for the Unity engine's UI, not Unity's code: no drawing, only the state the scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>The click listeners; the host calls them on a click.</summary>
        public System.Action onClick;
    }
}
