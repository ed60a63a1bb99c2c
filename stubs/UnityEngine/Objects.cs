// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts call, plus the few calls the host
// (example/) needs to build a scene. Written from the callers, not from Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
		// The enabled components of the type on the scene's active objects.
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.inScene && go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
			return found.FindAll(c => !(c is Behaviour) || ((Behaviour)(object)c).enabled).ToArray();
		}
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}
		internal GameObject(GameObject original)
		{
			name = original.name;
			tag = original.tag;
			layer = original.layer;
			active = original.active;
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			// Unlike Unity, activating or deactivating sends no OnEnable or OnDisable message;
			// only scripts not yet awoken get Awake.
			active = value;
			if (value) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy) Engine.AwakeTree(this);
			return c;
		}
		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T && !c.destroyed) return c as T;
			return null;
		}
		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) found.Add(c as T);
			return found.ToArray();
		}
		public void SendMessage(string methodName, object value)
		{
			// When no script has the method, nothing happens and nothing is logged, whereas
			// Unity's SendMessage by default logs an error for a message with no receiver.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, methodName, value == null ? null : new object[] { value });
		}

		// Active objects of the scene only.
		public static GameObject Find(string name)
		{
			// Only an exact name matches here; Unity's Find also takes a path such as
			// parent/child.
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.inScene && go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.inScene && go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, List<T> found) where T : class
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.children) Collect(child, found);
		}
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending(this, methodName, Time.time + time)); }
		/// <summary>
		/// Unity refuses to start a coroutine on an inactive object and logs an error; here it runs
		/// to its first yield and is dropped on the next frame.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform mParent;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return mParent; }
			set
			{
				// The world position and rotation stay, as in Unity.
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return mParent == null ? localPos : mParent.TransformPoint(localPos); }
			set { localPos = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return mParent == null ? localRot : mParent.rotation * localRot; }
			set { localRot = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}
		// In the object's own space.
		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal double until;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class ExecuteInEditMode : Attribute { }
}
