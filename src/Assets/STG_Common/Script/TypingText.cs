/*
 * Reveals strMessageText one character at a time into GameManager's uilFullLabel. textshow keeps
 * itself running by re-invoking itself after each frame's delta time, and adds frame time to
 * fSumTimeQ. Once fSumTimeQ exceeds fIntervalQ, it appends the next character. When the text runs
 * out, it clears the message and resets the flags, so the next call stops the chain.
 */
using UnityEngine;

// ===============================================
//
//		任意の間隔で表示する
//
// ===============================================
public class TypingText : MonoBehaviour
{
	//=============================================================
	//	メンバ変数
	//=============================================================

	private float	fSumTimeQ		= 0.0f;
	public	float	fIntervalQ;							// インターバル時間
	public	float	fFastSpeedText;						//	（奥義の）テキスト（文章）表示速度ー速い
	public	float	fHighSpeedText;						//	テキスト（文章）表示速度ー少し速い
	public	float	fNormalSpeedText;					//	テキスト（文章）表示速度ー普通
	public	float	fLowSpeedText;						//	テキスト（文章）表示速度ー遅い

	public	int		iTextQLen		= 0;
	public	string	strMessageText;							//	表示するメッセージ
	public	string	strViewText;							//	表示するメッセージ
	public	bool	bAnimeStatusFirstLoad	= true;			//最初からチェック

	public	bool	bAnimeStart		= false;				//	アニメ開始
	public	bool	bAnimeStatus	= false;				//	アニメ中フラグ
	public	bool	bLowSpeed		= false;				//	ゆっくりスピード
	public	bool	bHighSpeed		= false;				//	高速
	public	bool	bNormalSpeed	= false;				//	通常
	public	bool	bStgEnd			= false;				//	会話終了→SEを止めて行く

	public	bool	bWaitTalk		= false;

	GameManager GC_GameManager;

	// ===============================================
	//	初期化
	// ===============================================
	void Awake()
	{
		// 参照取得
		GC_GameManager = GameObject.Find("SceneManager").GetComponent<GameManager>();
	}

	// ===============================================
	//	文字送り処理
	// ===============================================
	public void textshow()
	{
		// Returning here skips the Invoke at the end, so pausing or emptying the message ends the
		// self-scheduling loop, and something else must call textshow to restart it.
		if (bWaitTalk)
		{
			return;
		}
		if (strMessageText == string.Empty)
		{
			return;
		}

		bAnimeStart = true;


		fSumTimeQ += Time.deltaTime;

		// Example: with fIntervalQ 0.05 at 60 fps (deltaTime about 0.0167), the sum passes 0.05 on
		// the fourth frame, so one character shows roughly every four frames.
		if (bAnimeStart == true && fSumTimeQ > fIntervalQ)
		{
			if (strMessageText.Length > iTextQLen)
			{
				// 改行か？
				if (strMessageText.Substring(iTextQLen, 1) == "@")
				{
					strViewText += "\n";
				}
				else
				{
					strViewText += strMessageText.Substring(iTextQLen, 1);
				}

				iTextQLen++;
				GC_GameManager.uilFullLabel.text = strViewText;

				fSumTimeQ = 0f;
				bAnimeStatus = true;
			}
			else
			{
					strMessageText = string.Empty;
					strViewText = string.Empty;
					iTextQLen = 0;
					bAnimeStatus = false;

					bAnimeStatusFirstLoad = false;
					bLowSpeed = false;
					bHighSpeed = false;
					bNormalSpeed = false;
					bAnimeStart = false;
			}
		}
		Invoke("textshow", Time.deltaTime);	// 毎フレーム時間を足し、一定時間毎に表示
	}
}
