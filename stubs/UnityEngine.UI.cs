// Stand-in for Unity's UI package (UnityEngine.UI), its scene manager (UnityEngine.SceneManagement) and the
// ad SDK's namespace (UnityEngine.Advertisements): the members that the scripts call. Nothing is drawn.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		float fill = 1;
		// Clamped to 0..1, as the engine clamps it.
		public float fillAmount {
			get { return fill; }
			set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
		}
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (string sceneName) { Application.LoadLevel(sceneName); }
	}
}

namespace UnityEngine.Advertisements {

	// LevelManager names this namespace and uses nothing from it.
	internal static class Namespace { }
}
