// Stand-in for the Unity engine's UI (UnityEngine.UI): the state of an image and a button.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        float fill = 1;

        /// <summary>Kept within 0..1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}
