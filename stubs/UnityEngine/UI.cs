// Stand-in for the game engine (Unity 5): RectTransform, the UI components (UnityEngine.UI) and SceneManager.
// UI objects keep the values the scripts set, so the host can show them; nothing is drawn.
namespace UnityEngine
{
    /// <summary>Every GameObject's transform is one of these. anchoredPosition3D is the local position
    /// (anchors and pivot at the centre).</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }
    public class Text : Graphic
    {
        string value = "";
        public string text { get { return value; } set { this.value = value ?? ""; } }
        public int fontSize = 14;
    }
    public class Button : MonoBehaviour { }
    public class Scrollbar : MonoBehaviour
    {
        float v;
        public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
    }
    public class ScrollRect : MonoBehaviour { public Scrollbar verticalScrollbar; }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes by build index: LoadScene switches at the end of the frame, LoadSceneAsync over a few frames;
    /// the host's scene table (EngineHost.SceneBuilder) builds them.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { EngineHost.RequestScene(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return EngineHost.RequestSceneAsync(sceneBuildIndex); }
    }
}
