/*
 * Helpers that hang buttons, prefabs, parents, positions and tag-wide actions on GameObjects.
 * setBm fills in a MyBtn so that a tap later sends a message to the named target. The tag helpers
 * each find the objects carrying a tag and then hide, destroy or replay them.
 */
using UnityEngine;

namespace MyLib
{
	/// <summary>
	/// 共通メソッド
	/// </summary>
	public static class MyMethod
	{
		/// <summary>
		/// ボタン設定：タップでstrMethodを引数ごと送り先へ送る
		/// </summary>
		/// <param name="bOption">使われていない（常にfalse）</param>
		public static void setBm(ref GameObject goTarget, string strMethod, MyDT.EnumBtnTarget eTarget, string[] strArrArgs, bool bOption)
		{
			// An existing MyBtn is reused, so calling setBm again retargets the same button
			// instead of adding a second one.
			MyBtn btn = goTarget.GetComponent<MyBtn>();
			if(btn == null){ btn = goTarget.AddComponent<MyBtn>(); }
			btn.strMethod	= strMethod;
			btn.eTarget		= eTarget;
			btn.strArrArgs	= strArrArgs;
		}

		/// <summary>
		/// Resourcesのプレハブを生成
		/// </summary>
		public static GameObject setInstantiate(string strPrefabPath)
		{
			// A path Resources.Load cannot find gives null, and Instantiate then throws.
			return Object.Instantiate(Resources.Load(strPrefabPath) as GameObject);
		}

		/// <summary>
		/// 親を設定
		/// </summary>
		public static void setParrent(ref GameObject goChild, ref GameObject goParrent)
		{
			// Assigning parent keeps the child's world position, so its local position changes
			// with the new parent.
			goChild.transform.parent = goParrent.transform;
		}

		public static void setLocalPosition(ref GameObject goTarget, Vector3 v3Pos)
		{
			goTarget.transform.localPosition = v3Pos;
		}

		public static void setLocalScale(ref GameObject goTarget, Vector3 v3Scale)
		{
			goTarget.transform.localScale = v3Scale;
		}

		/// <summary>
		/// タグの付いたオブジェクトを非表示
		/// </summary>
		public static void setOffTag(string strTag)
		{
			// FindGameObjectsWithTag returns only active objects, so objects already hidden are
			// not touched.
			foreach(GameObject go in GameObject.FindGameObjectsWithTag(strTag))
			{
				go.SetActive(false);
			}
		}

		/// <summary>
		/// タグの付いたオブジェクトを削除
		/// </summary>
		public static void setDestroyTag(string strTag)
		{
			foreach(GameObject go in GameObject.FindGameObjectsWithTag(strTag))
			{
				// Destroy takes effect after the current frame's update, so the objects can still
				// be found until then.
				Object.Destroy(go);
			}
		}

		/// <summary>
		/// タグの付いたオブジェクトのトゥイーンを最初から再生
		/// </summary>
		public static void setTweenTag(string strTag)
		{
			foreach(GameObject go in GameObject.FindGameObjectsWithTag(strTag))
			{
				UITweener twTarget = go.GetComponent<UITweener>();
				// Tagged objects without a UITweener are skipped; each tween is rewound before it
				// is enabled so it plays from its start.
				if(twTarget == null){ continue; }
				twTarget.ResetToBeginning();
				twTarget.enabled = true;
			}
		}
	}
}
