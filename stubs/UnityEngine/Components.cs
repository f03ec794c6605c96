// Stand-in for the Unity engine, not Unity itself: GUI elements, sound, particles and renderers keep state only; nothing is drawn or heard.
namespace UnityEngine {
	public class GUIElement : Behaviour {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	// As in Unity 4: the world position is the centre in viewport units (0..1 of the screen), localScale the size.
	public class GUITexture : GUIElement {
		public Texture texture;

		public bool HitTest(Vector3 screenPosition) {
			Vector3 centre = transform.position, size = transform.localScale;
			return Mathf.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2
				&& Mathf.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
		}
	}

	public class GUIText : GUIElement {
		public string text = "";
		public int fontSize;
	}

	// Art: a name and a size.
	public class Texture : Object {
		public int width, height;
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override Component Copy() {
			var copy = (Renderer)base.Copy();
			copy.material = new Material { name = material.name, color = material.color };
			return copy;
		}
	}
}
