// Stand-in for the game engine's UI (namespace UnityEngine.UI): it draws nothing and keeps what is set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite overrideSprite { get; set; }
    }

    public class Button : Behaviour
    {
        Image set;
        public bool interactable { get; set; } = true;

        /// <summary>The Image on the same object, unless one was set; a button always has one.</summary>
        public Image image
        {
            get => set ?? GetComponent<Image>() ?? gameObject.AddComponent<Image>();
            set => set = value;
        }
    }
}
