// Stand-in for the Unity engine, not Unity itself: objects, their components and transforms, and scripts.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		// Clones a GameObject with its children and components, their field values copied.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here. Any other object fails the cast, unlike Unity,
			// where passing a component clones its whole GameObject.
			var clone = ((GameObject)original).Clone();
			clone.name = original.name + "(Clone)";
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			Application.roots.Add(clone.transform);
			return clone;
		}

		/// <summary>
		/// Only GameObjects are accepted, unlike Unity, where Destroy also removes a single
		/// component.
		/// </summary>
		public static void Destroy(Object obj, float t) => Application.Destroy((GameObject)obj, t);
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene) {
			this.name = name;
			AddComponent<Transform>();
			if (inScene)
				Application.roots.Add(transform);
		}

		// A prefab: an object kept out of the scene, to be instantiated.
		public static GameObject Prefab(string name) => new GameObject(name, false);

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public static GameObject Find(string name) {
			foreach (var obj in Application.SceneObjects())
				if (obj.name == name)
					return obj;
			return null;
		}

		internal GameObject Clone() {
			var clone = new GameObject(name, false);
			clone.components.Clear();
			foreach (var component in components) {
				var copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.children = new List<Transform>();
			foreach (var child in transform.children) {
				var childClone = child.gameObject.Clone().transform;
				childClone.parentTransform = clone.transform;
				clone.transform.children.Add(childClone);
			}
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public ParticleSystem particleSystem => gameObject.particleSystem;

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	// Position, rotation and scale relative to the parent; position, rotation and eulerAngles are in the world.
	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get => parentTransform;
			// Keeps world position and rotation but not world scale, unlike Unity, where setting
			// parent also preserves the world scale.
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				else
					Application.roots.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				else
					Application.roots.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		Vector3 TransformPoint(Vector3 point) {
			var inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		Vector3 InverseTransformPoint(Vector3 point) {
			if (parentTransform != null)
				point = parentTransform.InverseTransformPoint(point);
			var unrotated = Quaternion.Inverse(localRotation) * (point - localPosition);
			return new Vector3(Unscale(unrotated.x, localScale.x), Unscale(unrotated.y, localScale.y), Unscale(unrotated.z, localScale.z));
		}

		static float Unscale(float value, float scale) => scale == 0 ? 0 : value / scale;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	// Scripts; the frame loop in Application calls Start, FixedUpdate, Update, LateUpdate and OnApplicationPause by name.
	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message) => System.Console.WriteLine(message);

		internal override Component Copy() {
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public class HideInInspector : System.Attribute { }
}
