// Stand-in for iTween (the tweening library): a camera shake holds what was asked; nothing moves on screen.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public Hashtable htArgs;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable ht = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) { ht[args[i]] = args[i + 1]; }
		return ht;
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().htArgs = args;
	}
}
