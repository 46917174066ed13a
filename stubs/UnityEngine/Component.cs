// Stand-in for the Unity engine (UnityEngine): components, the transform tree, behaviours with
// Awake/Start, coroutines, Invoke and messages. Written from the scripts' calls and Unity's documented behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject goOwner;
		internal bool bAwoken;

		public GameObject gameObject { get { return goOwner; } }
		public Transform transform { get { return goOwner.transform; } }

		public T GetComponent<T>() where T : class { return goOwner.GetComponent<T>(); }

		public void SendMessage(string methodName, object value = null) { goOwner.SendMessage(methodName, value); }

		internal void attach(GameObject go)
		{
			goOwner = go;
			name = go.name;
		}

		internal virtual void awake() { bAwoken = true; }

		internal Component cloneFor(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.bAwoken = false;
			c.attach(go);
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> listChildren = new List<Transform>();
		Transform trParent;
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return trParent; }
			// Setting parent here leaves localPosition as it was, whereas Unity's parent setter
			// keeps the world position by changing localPosition.
			set { SetParent(value); }
		}

		public Transform root { get { return trParent == null ? this : trParent.root; } }
		public int childCount { get { return listChildren.Count; } }
		public Transform GetChild(int index) { return listChildren[index]; }
		public IEnumerator GetEnumerator() { return listChildren.ToList().GetEnumerator(); }

		public void SetParent(Transform newParent)
		{
			setParentRaw(newParent);
			if (newParent == null) { Scene.addRoot(gameObject); }
			gameObject.activate();
		}

		internal void setParentRaw(Transform newParent)
		{
			if (trParent != null) { trParent.listChildren.Remove(this); }
			else { Scene.listRoots.Remove(gameObject); }
			trParent = newParent;
			if (newParent != null) { newParent.listChildren.Add(this); }
		}

		/// <summary>A child by name, or by a path "a/b"; inactive ones too. A blank object hands out a blank child.</summary>
		public Transform Find(string path) { return findPath(path, true); }

		internal Transform findPath(string path, bool bMakeBlank)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = t.listChildren.FirstOrDefault(c => c.gameObject.name == part && !c.bDestroyed);
				// Unity's Transform.Find returns null for a missing child. Under a blank object,
				// this stub instead makes and activates a blank child with that name, so such a
				// lookup never fails.
				if (next == null && bMakeBlank && t.gameObject.bBlank)
				{
					GameObject go = GameObject.blank(part);
					go.transform.setParentRaw(t);
					next = go.transform;
					go.activate();
				}
				if (next == null) { return null; }
				t = next;
			}
			return t;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	/// <summary>A running coroutine (what StartCoroutine returns).</summary>
	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal double dWaitUntil;
		internal bool bDone;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool bStarted;

		internal override void awake()
		{
			if (bAwoken) { return; }
			bAwoken = true;
			Engine.listToStart.Add(this);
			callByName("Awake", null, false);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			Engine.listCoroutines.Add(co);
			Engine.step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo mi = findMethod(GetType(), methodName, value);
			if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)mi.Invoke(this, argsFor(mi, value));
			return StartCoroutine(routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.listInvokes.Add(new Engine.Invocation { owner = this, strMethod = methodName, dAt = Engine.dTime + time });
		}

		// ---- engine side ----

		internal static MethodInfo findMethod(Type type, string methodName, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == methodName && m.GetParameters().Length <= 1).ToArray();
				// the form that takes the value, else the one without parameters
				MethodInfo mi = found.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
					?? found.FirstOrDefault(m => m.GetParameters().Length == 0) ?? found.FirstOrDefault();
				if (mi != null) { return mi; }
			}
			return null;
		}

		static object[] argsFor(MethodInfo mi, object value)
		{
			ParameterInfo[] ps = mi.GetParameters();
			if (ps.Length == 0) { return new object[0]; }
			return new[] { value };
		}

		/// <summary>Calls a method by name (a message): a coroutine starts, an exception is logged and ends this call only.</summary>
		internal bool callByName(string methodName, object value, bool bLog)
		{
			MethodInfo mi = findMethod(GetType(), methodName, value);
			if (mi == null) { return false; }
			try
			{
				object ret = mi.Invoke(this, argsFor(mi, value));
				if (ret is IEnumerator routine) { StartCoroutine(routine); }
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}
	}
}
