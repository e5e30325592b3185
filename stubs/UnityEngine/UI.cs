// Stand-ins for Unity's UI components (UnityEngine.UI) and the SceneManagement namespace.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;

		public Color color = new Color(1, 1, 1, 1);

		/// <summary>Clamped to 0..1, as in Unity.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = System.Math.Clamp(value, 0f, 1f);
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class RawImage : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The scripts only import this namespace; scene loads go through Application.</summary>
	public static class SceneManager
	{
	}
}
