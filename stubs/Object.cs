// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. The scene, the messages and the timing are in EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		/// <summary>A destroyed object equals null and converts to false.</summary>
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies a GameObject into the scene as a new root.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return EngineLoop.Instantiate(original, position, rotation);
		}

		/// <summary>Gone at the end of the frame (from outside a frame: before the next one).</summary>
		public static void Destroy(Object obj) { EngineLoop.Destroy(obj); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, active = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { go = this });
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && ((object)transform.up == null || transform.up.go.activeInHierarchy); } }

		/// <summary>In the scene, OnDisable or (a first Awake and) OnEnable run at once.</summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (inScene)
				EngineLoop.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.go = this;
			components.Add(c);
			if (inScene)
			{
				EngineLoop.Enter(this, null);
				EngineLoop.Refresh(this);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			T[] all = GetComponents<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T t)
					found.Add(t);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		/// <summary>On a script of an active object, switching it calls OnEnable or OnDisable.</summary>
		public bool enabled
		{
			get { return on; }
			set
			{
				on = value;
				if (this is MonoBehaviour && (object)go != null && go.inScene)
					EngineLoop.Refresh(go);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool listed, awoken, started, onEnabled;

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine) { EngineLoop.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { EngineLoop.StopCoroutines(this); }
		/// <summary>Stops the routine that was started with this enumerator.</summary>
		public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutines(this, routine); }
	}

	/// <summary>World values follow the parent chain; foreach gives the direct children.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		Vector3 ToWorld(Vector3 v)
		{
			v = lp + lr * Vector3.Scale(ls, v);
			return (object)up == null ? v : up.ToWorld(v);
		}

		Vector3 FromWorld(Vector3 v)
		{
			return Vector3.Divide(Quaternion.Inverse(lr) * (((object)up == null ? v : up.FromWorld(v)) - lp), ls);
		}

		public Vector3 position
		{
			get { return (object)up == null ? lp : up.ToWorld(lp); }
			set { lp = (object)up == null ? value : up.FromWorld(value); }
		}

		public Quaternion rotation
		{
			get { return (object)up == null ? lr : up.rotation * lr; }
			set { lr = (object)up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		internal Vector3 lossyScale { get { return (object)up == null ? ls : Vector3.Scale(up.lossyScale, ls); } }
		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

		/// <summary>Setting it keeps the world position, rotation and scale.</summary>
		public Transform parent { get { return up; } set { EngineLoop.SetParent(this, value); } }

		/// <summary>Turns +z towards the target with no roll.</summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double toDegrees = 180 / System.Math.PI;
			if (d.magnitude > 1e-6f)
				rotation = Quaternion.Euler((float)(System.Math.Atan2(-d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees), (float)(System.Math.Atan2(d.x, d.z) * toDegrees), 0);
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
