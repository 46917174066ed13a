/*
 * Wraps PlayerPrefs: every setter saves at once, and a purchase is stored as the string "1" under
 * its key. Awake writes defaults for keys the game only reads, leaving existing values untouched.
 */
using UnityEngine;

/// <summary>
/// セーブデータ（PlayerPrefs）
/// </summary>
public class PPManager : MonoBehaviour
{
	public static PPManager instance;

	/// <summary>
	/// クリアしたステージ番号
	/// </summary>
	public int iClearStgNum
	{
		get { return PlayerPrefs.GetInt("ClearStgNum"); }
	}

	void Awake()
	{
		instance = this;

		// ゲームが読むだけで作らない値：無いセーブに初期値を入れる
		if(!PlayerPrefs.HasKey("ArchiveItem")){ PlayerPrefs.SetString("ArchiveItem", "000000"); }
		if(!PlayerPrefs.HasKey("Vibe")){ PlayerPrefs.SetString("Vibe", "ON"); }
		PlayerPrefs.Save();
	}

	public void setPP(string strKey, int iValue)
	{
		PlayerPrefs.SetInt(strKey, iValue);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// 購入済みを記録
	/// </summary>
	public void setPPPurchase(string strKey)
	{
		PlayerPrefs.SetString(strKey, "1");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// 購入済みなら"1"
	/// </summary>
	public string getPPPurchase(string strKey)
	{
		// GetString gives "" for a key never set, so an item never bought does not read as "1".
		return PlayerPrefs.GetString(strKey);
	}
}
