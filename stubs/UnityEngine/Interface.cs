// A stand-in for the Unity engine, not the engine: scene loading, events and the UI components
// that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>The host's builders, one a scene name.</summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string actif, aCharger;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => aCharger = sceneName;

        public static Scene GetActiveScene() => new Scene { name = actif };

        // At the end of the frame: every object not kept is destroyed, then the scene is built.
        internal static bool Charger()
        {
            if (aCharger == null) return false;
            actif = aCharger;
            aCharger = null;
            foreach (var go in Engine.objets.Where(g => g.transform.parent == null && !g.garde).ToList())
                Engine.Detruire(go);
            Console.WriteLine($"[scène] {actif}");
            builders[actif]();
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
            return true;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> actions = new List<UnityAction>();
        public void AddListener(UnityAction call) => actions.Add(call);
        public void Invoke() => actions.ToList().ForEach(a => a());
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}
