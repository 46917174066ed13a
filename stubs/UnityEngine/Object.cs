// Stand-in for the Unity engine (UnityEngine): objects, components and the scene, as the game's scripts use them.
// Not Unity: nothing is drawn. Written from the scripts' calls and Unity's documented behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool bDestroyed;

		public static void Destroy(Object obj)
		{
			if (obj == null) { return; }
			if (obj is GameObject go) { go.destroyTree(); }
			else if (obj is Component c) { c.gameObject.components.Remove(c); c.bDestroyed = true; }
			else { obj.bDestroyed = true; }
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject go = original as GameObject;
			if (go == null) { throw new ArgumentException("only prefabs can be instantiated here"); }
			GameObject copy = go.cloneTree(null);
			copy.name = go.name + "(Clone)";
			Scene.addRoot(copy);
			copy.activate();
			return copy as T;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) { go.transform.root.gameObject.bKeep = true; }
		}

		public override string ToString() { return name; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Unity: a destroyed object compares equal to null
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.bDestroyed;
			bool bNull = ReferenceEquals(b, null) || b.bDestroyed;
			if (aNull || bNull) { return aNull && bNull; }
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object obj) { return obj != null; }
	}

	public class HideInInspector : Attribute { }

	/// <summary>The loaded scene: its root objects, and those kept across loads.</summary>
	public static class Scene
	{
		internal static readonly List<GameObject> listRoots = new List<GameObject>();

		internal static void addRoot(GameObject go) { if (!listRoots.Contains(go)) { listRoots.Add(go); } }

		/// <summary>Every live object, depth first, parents before children.</summary>
		public static IEnumerable<GameObject> all()
		{
			foreach (GameObject root in listRoots.ToArray())
			{
				foreach (GameObject go in root.tree()) { yield return go; }
			}
		}

		/// <summary>Removes the objects of the current scene; those kept by DontDestroyOnLoad stay.</summary>
		public static void unload()
		{
			foreach (GameObject root in listRoots.Where(r => !r.bKeep).ToArray()) { Object.Destroy(root); }
		}

		/// <summary>Removes everything (a fresh start of the program).</summary>
		public static void clear()
		{
			foreach (GameObject root in listRoots.ToArray()) { Object.Destroy(root); }
			listRoots.Clear();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool bActive = true;
		internal bool bKeep;
		// a blank object stands in for art and scene data: it hands out a blank child and any component asked for
		internal bool bBlank;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.attach(this);
			components.Add(transform);
			if (!Resources.bLoadingPrefab) { Scene.addRoot(this); }
		}

		/// <summary>A blank object: stands in for art or scene data that cannot be had.</summary>
		public static GameObject blank(string name)
		{
			GameObject go = new GameObject(name);
			go.bBlank = true;
			return go;
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return bActive; } }
		public bool activeInHierarchy
		{
			get { return bActive && !bDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (bActive == value) { return; }
			bActive = value;
			if (value) { activate(); }
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) { if (c is T t) { return t; } }
			if (bBlank && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
			{
				return AddComponent(typeof(T)) as T;
			}
			return null;
		}

		/// <summary>The component if the object holds one; never hands out a new one, not even on a blank object.</summary>
		public bool TryGetComponent<T>(out T component) where T : class
		{
			component = components.OfType<T>().FirstOrDefault();
			return component != null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.attach(this);
			components.Add(c);
			if (activeInHierarchy) { c.awake(); }
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool bFound = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.bDestroyed) { bFound |= mb.callByName(methodName, value, true); }
			}
			if (!bFound) { Debug.LogError("SendMessage " + methodName + " has no receiver on " + name); }
		}

		/// <summary>Finds an active object by name, or by a path "a/b" from a root.</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in Scene.listRoots.ToArray())
				{
					if (root.name != parts[0] || !root.activeInHierarchy) { continue; }
					Transform t = root.transform.findPath(parts[1], false);
					if (t != null && t.gameObject.activeInHierarchy) { return t.gameObject; }
				}
				return null;
			}
			return Scene.all().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Scene.all().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		// ---- engine side ----

		internal IEnumerable<GameObject> tree()
		{
			if (bDestroyed) { yield break; }
			yield return this;
			foreach (Transform child in transform.listChildren.ToArray())
			{
				foreach (GameObject go in child.gameObject.tree()) { yield return go; }
			}
		}

		/// <summary>Awake for the behaviours that now are active for the first time.</summary>
		internal void activate()
		{
			if (!activeInHierarchy) { return; }
			foreach (Component c in components.ToArray()) { c.awake(); }
			foreach (Transform child in transform.listChildren.ToArray())
			{
				if (child.gameObject.bActive) { child.gameObject.activate(); }
			}
		}

		internal void destroyTree()
		{
			if (bDestroyed) { return; }
			foreach (Transform child in transform.listChildren.ToArray()) { child.gameObject.destroyTree(); }
			bDestroyed = true;
			foreach (Component c in components) { c.bDestroyed = true; }
			if (transform.parent != null) { transform.parent.listChildren.Remove(transform); }
			Scene.listRoots.Remove(this);
		}

		internal GameObject cloneTree(Transform parent)
		{
			bool bWas = Resources.bLoadingPrefab;
			Resources.bLoadingPrefab = true;
			GameObject copy = new GameObject(name) { bActive = bActive, bBlank = bBlank, tag = tag };
			Resources.bLoadingPrefab = bWas;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			if (parent != null) { copy.transform.setParentRaw(parent); }
			foreach (Component c in components)
			{
				if (c is Transform) { continue; }
				Component cc = c.cloneFor(copy);
				copy.components.Add(cc);
			}
			foreach (Transform child in transform.listChildren) { child.gameObject.cloneTree(copy.transform); }
			return copy;
		}
	}
}
