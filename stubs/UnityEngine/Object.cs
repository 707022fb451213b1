// Stand-in for Unity: objects, game objects, components, behaviours and the transform hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object equals null and is false, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);

		public static implicit operator bool (Object o) => !(o is null) && !o.destroyed;

		/// <summary>
		/// Unity's Equals compares as == does, so a destroyed object equals null there; this stub
		/// compares references only.
		/// </summary>
		public override bool Equals (object o) => ReferenceEquals (this, o);

		public override int GetHashCode () => base.GetHashCode ();

		public static void Destroy (Object obj) => Engine.Destroy (obj);

		/// <summary>
		/// Only a GameObject can be copied here, since the cast fails for anything else; Unity also
		/// takes a component and copies its whole game object.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate ((GameObject)original, position, rotation);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) => active = value;

		public bool CompareTag (string t) => tag == t;

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		// A RectTransform replaces the plain Transform, as on a UI object.
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			if (c is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Gives the first active object with the tag, and null for a tag that is not defined,
		/// where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.Objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public bool CompareTag (string t) => gameObject.CompareTag (t);

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public Animation animation => GetComponent<Animation> ();

		internal Component CloneTo (GameObject go)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) => Engine.AddInvoke (this, methodName, time, 0);

		public void InvokeRepeating (string methodName, float time, float repeatRate) => Engine.AddInvoke (this, methodName, time, repeatRate);

		public void CancelInvoke (string methodName) => Engine.CancelInvoke (this, methodName);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		Quaternion local = Quaternion.identity;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation { get => local; set => local = value.normalized; }

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// Parent scale is ignored here, whereas Unity scales the local position by the scales
			// of its parents.
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform is null ? local : parentTransform.rotation * local;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }

		public Vector3 localEulerAngles { get => local.eulerAngles; set => localRotation = Quaternion.Euler (value); }

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 right => rotation * Vector3.right;

		public Vector3 up => rotation * Vector3.up;

		public Transform GetChild (int index) => children [index];

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 0)
				rotation = Quaternion.LookRotation (d);
		}
	}

	public class RectTransform : Transform
	{
	}
}
