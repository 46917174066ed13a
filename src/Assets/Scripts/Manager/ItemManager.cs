/*
 * Shows an item zoomed in. setZmItem loads the prefab ZmItem/ZmItem_<name> from Resources and puts
 * it under GameManager's middle layer. It then records the name, sets the zoom flag and shows the
 * overlay. GameManager must sit on the same object.
 */
using UnityEngine;
using MyLib;

/// <summary>
/// アイテム：ボックスのアイコン位置とズーム表示
/// </summary>
public class ItemManager : MonoBehaviour
{
	public	GameObject	goZmItem;
	public	string		strNowZmItemName;
	// アイテムボックスの枠の位置（Inspectorから設定）
	public	Vector3[]	v3ArrIconPosition;

	/// <summary>
	/// アイテムのズーム表示："ZmItem_" + 名前
	/// </summary>
	public void setZmItem(string strItemName)
	{
		GameManager GC_GameManager = GetComponent<GameManager>();
		goZmItem = MyMethod.setInstantiate("ZmItem/ZmItem_" + strItemName);
		MyMethod.setParrent(ref goZmItem, ref GC_GameManager.goMiddleObj);
		strNowZmItemName = strItemName;
		GC_GameManager.bZmItemSelect = true;
		GC_GameManager.goOverRay.SetActive(true);
	}
}
