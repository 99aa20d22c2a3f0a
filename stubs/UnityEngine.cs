// Stand-in for Unity's engine (namespace UnityEngine): a plain in-memory object model that runs the
// game's scripts outside Unity. It is not Unity's code and holds only the members that the project,
// its example and its tests call. Engine is the host's part: it runs frames as Unity's player loop does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c && !(c is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; }
		}

		public static Object Instantiate(Object original) => ((GameObject)original).Clone(null);

		// Active objects only, as in Unity.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.scene.ToList())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = (target as GameObject)?.transform ?? ((Component)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			scene.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active != value) Change(() => active = value);
		}

		// Runs a change, then sends Awake/OnEnable or OnDisable to every object of this subtree
		// whose activeInHierarchy it flipped.
		internal void Change(Action change)
		{
			List<GameObject> tree = Subtree().ToList();
			List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
			change();
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != before[i])
					foreach (MonoBehaviour m in tree[i].components.OfType<MonoBehaviour>().ToList())
						if (before[i]) { if (m.enabled) m.Call("OnDisable"); }
						else m.Wake();
		}

		internal IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Subtree()) yield return g;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default;
		}

		// Itself first, then its children depth first.
		public T GetComponentInChildren<T>()
		{
			foreach (GameObject g in Subtree())
				if (g.GetComponent<T>() is T t) return t;
			return default;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour m) m.Wake();
			return c;
		}

		// Active objects only, as in Unity.
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		internal void DestroyTree()
		{
			if (destroyed) return;
			transform.parent?.children.Remove(transform);
			foreach (GameObject g in Subtree().ToList())
			{
				g.destroyed = true;
				scene.Remove(g);
				foreach (Component c in g.components) c.destroyed = true;
			}
		}

		// A prefab is kept out of the scene: no search finds it and no scene load destroys it.
		internal void MakeAsset()
		{
			foreach (GameObject g in Subtree()) scene.Remove(g);
		}

		// Deep copy with children, components and their field values; references into the copied
		// tree are pointed at the copies, as Unity's Instantiate does.
		internal GameObject Clone(Transform parent)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(map);
			foreach (Component o in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out object mapped)) f.SetValue(o, mapped);
			copy.name = name + "(Clone)";
			copy.Change(() => { copy.active = active; copy.transform.SetParent(parent, false); });
			return copy;
		}

		GameObject CopyTree(Dictionary<object, object> map)
		{
			var copy = new GameObject(name) { tag = tag, active = false };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component cc = c.Copy();
				cc.gameObject = copy;
				if (cc is MonoBehaviour m) m.awoken = m.started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children)
			{
				GameObject cg = child.gameObject.CopyTree(map);
				cg.transform.parentTransform = copy.transform;
				copy.transform.children.Add(cg.transform);
				cg.active = child.gameObject.active;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && gameObject.activeInHierarchy) m.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Unity's messages are private methods found by name.
		internal void Call(string message)
		{
			if (destroyed) return;
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void Wake()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			if (enabled && !destroyed && gameObject.activeInHierarchy) Call("OnEnable");
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation;

		public Transform parent { get => parentTransform; set => SetParent(value); }

		// There is no world space here, so worldPositionStays changes nothing: the local layout stays.
		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			gameObject.Change(() =>
			{
				parentTransform?.children.Remove(this);
				parentTransform = parent;
				parent?.children.Add(this);
			});
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
		public Transform FindChild(string name) => Find(name);

		public void Rotate(float x, float y, float z) => localRotation = Quaternion.Euler(localRotation.eulerAngles.x + x, localRotation.eulerAngles.y + y, localRotation.eulerAngles.z + z);
	}

	public class RectTransform : Transform { }

	/// <summary>
	/// The host's part: what Unity's player loop does for a running game.
	/// </summary>
	public static class Engine
	{
		// One frame: Start where due, then Update of each active, enabled MonoBehaviour.
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> live = GameObject.scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour m in live)
				if (!m.started && Runs(m)) { m.started = true; m.Call("Start"); }
			foreach (MonoBehaviour m in live)
				if (m.started && Runs(m)) m.Call("Update");
		}

		static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;

		// Empties the world: every object, kept or not, the registered prefabs and the active scene.
		public static void Reset()
		{
			foreach (GameObject g in GameObject.scene.ToList()) g.DestroyTree();
			Resources.assets.Clear();
			SceneManager.Clear();
			Time.deltaTime = 0;
		}
	}
}
