// Stand-in for the Unity engine's components (UnityEngine, UnityEngine.UI): they hold the data the
// scripts set and read, with only the members that src/, example/ and tests/ use. Physics, sound,
// animation and drawing are the host's part and are not simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Behaviour
	{
		/// <summary>The nearest Rigidbody on this object or above it, which gets its messages too.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody> () is Rigidbody body)
						return body;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class WheelCollider : Collider
	{
		public float rpm;
	}

	public class Collision
	{
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class Material : Object
	{
		public Material (string name) => this.name = name;
	}

	public class Sprite : Object
	{
		public Sprite (string name) => this.name = name;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public float speed = 1;

		public void SetBool (string name, bool value) => bools[name] = value;

		public bool GetBool (string name) => bools.TryGetValue (name, out var value) && value;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}
