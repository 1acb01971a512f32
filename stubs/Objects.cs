// Stand-in for the Unity engine (UnityEngine): its objects, components and transforms, with only the
// members that src/, example/ and tests/ use. Unity is not rebuilt: this is written from what the
// scripts call, and Host.cs runs the frames. A transform keeps one position and one rotation; a
// parent's does not add to its children's.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Takes the object, with its children, out of the scene at the end of the frame.</summary>
		public static void Destroy (Object obj) => Host.doomed.Add ((GameObject)obj);

		/// <summary>Copies the object with its children and components, at the root of the scene.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = source.Copy (null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component part ? copy.components[source.components.IndexOf (part)] : copy;
		}

		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();

		public static T[] FindObjectsOfType<T> () where T : Object =>
			Host.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().ToArray ();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) => activeSelf = value;

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>Own and descendants' components on active objects, disabled ones included.</summary>
		public T[] GetComponentsInChildren<T> () =>
			Tree (transform).Where (t => t.gameObject.activeInHierarchy).SelectMany (t => t.gameObject.components).OfType<T> ().ToArray ();

		static IEnumerable<Transform> Tree (Transform t) => t.children.SelectMany (Tree).Prepend (t);

		public T AddComponent<T> () where T : Component, new ()
		{
			var part = new T { gameObject = this };
			components.Add (part);
			return part;
		}

		public static GameObject Find (string name) => Host.scene.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

		public static GameObject FindGameObjectWithTag (string tag) => Host.scene.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);

		/// <summary>Calls the method of that name, private ones too, on each script of this object.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				Host.Call (script, methodName, value);
		}

		internal GameObject Copy (Transform parent)
		{
			var copy = new GameObject (name + (parent == null ? "(Clone)" : "")) { tag = tag, activeSelf = activeSelf };
			copy.transform.SetParent (parent);
			copy.transform.localScale = transform.localScale;
			foreach (var part in components.Skip (1))
				copy.components.Add (part.Clone (copy));
			foreach (var child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T[] GetComponentsInChildren<T> () => gameObject.GetComponentsInChildren<T> ();

		internal Component Clone (GameObject owner)
		{
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script)
				script.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) => Host.timers.Add (new Host.Timer (this, methodName, time, -1));

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Host.timers.Add (new Host.Timer (this, methodName, time, repeatRate));

		/// <summary>Runs the routine up to its first yield now, the rest in later frames.</summary>
		public void StartCoroutine (IEnumerator routine) => Host.StartRoutine (this, routine);

		public void StopAllCoroutines () => Host.routines.RemoveAll (r => r.owner == this);

		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 angles;
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent { get => parentTransform; set => SetParent (value); }

		public void SetParent (Transform newParent)
		{
			parentTransform?.children.Remove (this);
			parentTransform = newParent;
			newParent?.children.Add (this);
		}

		public int childCount => children.Count;

		public Transform GetChild (int index) => children[index];

		public Transform Find (string name) => children.FirstOrDefault (c => c.name == name);

		/// <summary>Read back between 0 and 360 degrees, as Unity gives them.</summary>
		public Vector3 eulerAngles
		{
			get => angles;
			set => angles = new Vector3 ((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
		}

		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

		public Quaternion rotation { get => new Quaternion { eulerAngles = angles }; set => eulerAngles = value.eulerAngles; }

		public void Rotate (Vector3 eulers) => eulerAngles = new Vector3 (angles.x + eulers.x, angles.y + eulers.y, angles.z + eulers.z);
	}
}
