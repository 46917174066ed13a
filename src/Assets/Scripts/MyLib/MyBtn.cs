/*
 * On a tap, finds the object named after eTarget and sends it strMethod, with the whole strArrArgs
 * array as the one argument; a missing target is logged and nothing is sent.
 */
using UnityEngine;

namespace MyLib
{
	/// <summary>
	/// setBmで付けるボタン：タップ（NGUIのOnClick）で送り先のオブジェクトへメソッドを引数ごと送る
	/// </summary>
	public class MyBtn : MonoBehaviour
	{
		public	string				strMethod;
		public	MyDT.EnumBtnTarget	eTarget;
		public	string[]			strArrArgs;

		void OnClick()
		{
			GameObject goTarget = GameObject.Find(eTarget.ToString());
			if(goTarget == null)
			{
				Debug.LogError("ボタンの送り先がありません：" + eTarget.ToString());
				return;
			}
			goTarget.SendMessage(strMethod, strArrArgs);
		}
	}
}
