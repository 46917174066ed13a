// Stand-in for the Unity engine's player loop: frames in game time (never the wall clock), Start before an
// object's first frame, Invoke, coroutines and scene loading. The host (play/) drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string strMethod;
			public double dAt;
		}

		/// <summary>Game seconds that one frame lasts.</summary>
		public const float fFrame = 0.02f;

		internal static double dTime;
		internal static readonly List<MonoBehaviour> listToStart = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> listCoroutines = new List<Coroutine>();
		internal static readonly List<Invocation> listInvokes = new List<Invocation>();
		internal static string strSceneToLoad;

		/// <summary>What the host does when a scene is loaded by name (it builds that scene).</summary>
		public static Action<string> sceneBuilder;

		/// <summary>The name of the scene now loaded.</summary>
		public static string strScene = "";

		/// <summary>Errors the game has logged (exceptions in messages, coroutines, missing receivers).</summary>
		public static readonly List<string> listErrors = new List<string>();

		/// <summary>A fresh program: no objects, time zero.</summary>
		public static void reset()
		{
			Scene.clear();
			listToStart.Clear();
			listCoroutines.Clear();
			listInvokes.Clear();
			listErrors.Clear();
			strSceneToLoad = null;
			strScene = "";
			dTime = 0;
		}

		/// <summary>Runs frames until the given game seconds have passed.</summary>
		public static void run(float seconds)
		{
			int frames = (int)Math.Round(seconds / fFrame);
			for (int i = 0; i < frames; i++) { frame(); }
		}

		/// <summary>One frame: Start for new behaviours, due invokes, coroutines, then a pending scene load.</summary>
		public static void frame()
		{
			dTime += fFrame;
			foreach (MonoBehaviour mb in listToStart.ToArray())
			{
				if (mb.bDestroyed) { listToStart.Remove(mb); continue; }
				if (!mb.enabled || !mb.gameObject.activeInHierarchy) { continue; }
				listToStart.Remove(mb);
				mb.bStarted = true;
				mb.callByName("Start", null, false);
			}
			foreach (Invocation inv in listInvokes.Where(i => i.dAt <= dTime + 1e-6).ToArray())
			{
				listInvokes.Remove(inv);
				if (!inv.owner.bDestroyed) { inv.owner.callByName(inv.strMethod, null, true); }
			}
			foreach (Coroutine co in listCoroutines.ToArray())
			{
				if (co.bDone) { continue; }
				if (co.dWaitUntil > dTime + 1e-6) { continue; }
				step(co);
			}
			listCoroutines.RemoveAll(c => c.bDone);
			if (strSceneToLoad != null)
			{
				string strName = strSceneToLoad;
				strSceneToLoad = null;
				loadScene(strName);
			}
		}

		internal static void loadScene(string strName)
		{
			Scene.unload();
			listCoroutines.RemoveAll(c => c.owner.bDestroyed);
			listInvokes.RemoveAll(i => i.owner.bDestroyed);
			strScene = strName;
			sceneBuilder?.Invoke(strName);
		}

		/// <summary>Runs a coroutine on to its next yield.</summary>
		internal static void step(Coroutine co)
		{
			// a coroutine ends with its behaviour, or when its object is made inactive
			if (co.owner.bDestroyed || !co.owner.gameObject.activeInHierarchy) { co.bDone = true; return; }
			try { co.bDone = !co.routine.MoveNext(); }
			catch (Exception ex)
			{
				Debug.LogException(ex);
				co.bDone = true;
				return;
			}
			// WaitForSeconds waits in game time; anything else (null) waits for the next frame
			co.dWaitUntil = co.routine.Current is WaitForSeconds w ? dTime + w.fSeconds : 0;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.fFrame; } }
	}
}
