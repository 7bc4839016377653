// A stand-in for the Unity engine's UI, event system and scene manager.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public class PointerEventData { }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    /// <summary>Scenes are not written, so loading one only makes it the active scene.</summary>
    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => active = new Scene(sceneName);
    }
}
