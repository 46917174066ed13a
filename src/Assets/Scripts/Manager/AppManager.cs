/*
 * Keeps the state that outlives scene loads: the mode GameManager.Awake reads and the purchase
 * flags. Start turns saved purchases into flags, where allactive unlocks both skip and no-ad, and
 * then switches ads off through AdsManager when no-ad is owned. PPManager and AdsManager must
 * already exist when it runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// アプリ全体の状態：シーンをまたいで残る
/// </summary>
public class AppManager : MonoBehaviour
{
	public static AppManager instance;

	public	int		iChallengeStgNum;
	public	int		iEndingNum;
	public	int		iProfileNum;
	public	bool	bEndingFlg;
	public	bool	bProfileFlg;
	public	bool	bGojituFlg;
	public	bool	bkakinNoAd;
	public	bool	bkakinSkipBtn;
	public	string	strLoadScene;
	public	string	strItem1Price;
	public	string	strItem2Price;
	public	string	strItem3Price;
	public	string	strItem4Price;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// 購入済みの課金を反映
		bkakinSkipBtn = PPManager.instance.getPPPurchase("skipactive") == "1" || PPManager.instance.getPPPurchase("allactive") == "1";
		bkakinNoAd = PPManager.instance.getPPPurchase("noadactive") == "1" || PPManager.instance.getPPPurchase("allactive") == "1";
		AdsManager.instance.Set_AdsView(!bkakinNoAd);
	}

	/// <summary>
	/// シーン移動
	/// </summary>
	public void setMoveScene(string strSceneName)
	{
		SceneManager.LoadScene(strSceneName);
	}
}
