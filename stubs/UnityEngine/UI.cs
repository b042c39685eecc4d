// Stand-in for Unity's UnityEngine.UI, UnityEngine.SceneManagement and UnityEngine.Audio namespaces:
// only the members that the game calls. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";

        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    /// <summary>Shows what is typed in its textComponent.</summary>
    public class InputField : MonoBehaviour
    {
        string value = "";

        public Text textComponent;

        public string text
        {
            get => value;
            set
            {
                this.value = value;
                textComponent.text = value;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds a scene by its index; stubs/Player sets it, as the player holds the scenes.</summary>
        public static Action<int> loader;

        public static void LoadScene(int sceneBuildIndex) => loader(sceneBuildIndex);
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Not called: it is here so that the namespace exists.</summary>
    public class AudioMixer : Object { }
}
