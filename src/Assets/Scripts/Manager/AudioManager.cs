/*
 * Registers sounds by name and plays, stops, fades out and removes them by that name; a null or
 * unregistered name is ignored by every call. Each sound is an AudioSource on its own child
 * object, grouped under one child of the manager per enumSoundType, with its clip loaded from
 * Resources at "Sound/" plus the name. A fade-out coroutine and _Play share dicFadeVolume: the
 * fade records the starting volume there, and _Play removes that entry, which restores the volume
 * and makes the running fade end without stopping the sound. Awake sets the static instance, so
 * callers can reach the manager only after Awake has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// サウンド：名前で登録して名前で鳴らす（BGMとSEは別の子オブジェクトに置く）
/// </summary>
public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Set by Awake; a later AudioManager's Awake replaces it.
	/// </summary>
	public static AudioManager instance;

	/// <summary>
	/// One source per name: registering a name again reuses its object and only replaces clip,
	/// volume and loop.
	/// </summary>
	private	Dictionary<string, AudioSource>	dicSound = new Dictionary<string, AudioSource>();
	private	Dictionary<AudioSource, float>	dicFadeVolume = new Dictionary<AudioSource, float>();	// フェード中の音と元の音量

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// サウンド登録：Resources/Sound/名前
	/// </summary>
	/// <param name="bOption">使われていない（常にfalse）</param>
	public void _SetData(string strName, enumSoundType eType, bool bOption, float fVolume, bool bLoop = false)
	{
		AudioSource asTarget;
		if(!dicSound.TryGetValue(strName, out asTarget))
		{
			GameObject goSound = new GameObject(strName);
			goSound.transform.parent = getTypeObj(eType).transform;
			asTarget = goSound.AddComponent<AudioSource>();
			dicSound.Add(strName, asTarget);
		}
		asTarget.clip	= Resources.Load<AudioClip>("Sound/" + strName);
		asTarget.volume	= fVolume;
		asTarget.loop	= bLoop;
	}

	private GameObject getTypeObj(enumSoundType eType)
	{
		// Find looks only at direct children by name, so each type's group object, such as "SE",
		// is made once and reused.
		Transform trType = transform.Find(eType.ToString());
		if(trType != null){ return trType.gameObject; }
		GameObject goType = new GameObject(eType.ToString());
		goType.transform.parent = transform;
		return goType;
	}

	/// <summary>
	/// 登録したサウンド：名前がない・未登録ならnull
	/// </summary>
	private AudioSource getSound(string strName)
	{
		AudioSource asTarget;
		if(strName == null || !dicSound.TryGetValue(strName, out asTarget)){ return null; }
		return asTarget;
	}

	public void _Play(string strName)
	{
		AudioSource asTarget = getSound(strName);
		if(asTarget == null){ return; }
		float fVolume;
		// Removing the entry also makes scFadeOut's loop condition false and its final Remove
		// fail, so that fade returns without calling Stop.
		if(dicFadeVolume.TryGetValue(asTarget, out fVolume)){ dicFadeVolume.Remove(asTarget); asTarget.volume = fVolume; }	// フェードをやめて元の音量で鳴らす
		asTarget.Play();
	}

	public void _Stop(string strName)
	{
		AudioSource asTarget = getSound(strName);
		if(asTarget != null){ asTarget.Stop(); }
	}

	public void _Stop(string[] strArrName)
	{
		foreach(string strName in strArrName){ _Stop(strName); }
	}

	public void _ALLSoundStop()
	{
		foreach(AudioSource asTarget in dicSound.Values){ asTarget.Stop(); }
	}

	public bool isPlaySound(string strName)
	{
		AudioSource asTarget = getSound(strName);
		return asTarget != null && asTarget.isPlaying;
	}

	/// <summary>
	/// フェードアウトして止める
	/// </summary>
	public void _StopEffect(string strName, float fTime)
	{
		AudioSource asTarget = getSound(strName);
		if(asTarget != null){ StartCoroutine(scFadeOut(asTarget, fTime)); }
	}

	public void _StopEffect2(string strName, float fTime)
	{
		_StopEffect(strName, fTime);
	}

	private IEnumerator scFadeOut(AudioSource asTarget, float fTime)
	{
		if(dicFadeVolume.ContainsKey(asTarget)){ yield break; }	// もうフェード中
		float fStartVolume = asTarget.volume;
		dicFadeVolume.Add(asTarget, fStartVolume);
		// The loop runs until fTime has passed or until _Play has removed the entry; if fTime is
		// zero or less it never runs and the sound stops at once.
		for(float fPassed = 0; fPassed < fTime && dicFadeVolume.ContainsKey(asTarget); fPassed += Time.deltaTime)
		{
			// The volume falls linearly, one Time.deltaTime per frame: with a start of 0.8 and
			// fTime 2, it is 0.8 * (1 - 1/2) = 0.4 after 1 second.
			asTarget.volume = fStartVolume * (1 - fPassed / fTime);
			yield return null;
		}
		if(!dicFadeVolume.Remove(asTarget)){ yield break; }	// 鳴らし直した：止めない
		asTarget.Stop();
		// Puts the starting volume back so that the next _Play is heard at full volume.
		asTarget.volume = fStartVolume;
	}

	/// <summary>
	/// 登録を消す
	/// </summary>
	public void _Destroy(string[] strArrName)
	{
		foreach(string strName in strArrName)
		{
			AudioSource asTarget = getSound(strName);
			if(asTarget == null){ continue; }
			Destroy(asTarget.gameObject);
			// Once the entry is removed, later calls with this name do nothing until the name is
			// registered again.
			dicSound.Remove(strName);
		}
	}

	public void chageVolume(string strName, float fVolume)
	{
		AudioSource asTarget = getSound(strName);
		if(asTarget != null){ asTarget.volume = fVolume; }
	}
}
