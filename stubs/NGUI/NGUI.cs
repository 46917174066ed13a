// Stand-in for NGUI (the UI kit the game is drawn with): the widgets and tweens hold what the scripts set;
// nothing is drawn. NGUI delivers a tap as OnClick to the tapped object's behaviours (see play/).
using UnityEngine;

public class UIAtlas : MonoBehaviour { }

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public int depth;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas;
	float fFill;
	/// <summary>As in NGUI, kept in the 0-1 range.</summary>
	public float fillAmount { get { return fFill; } set { fFill = System.Math.Clamp(value, 0f, 1f); } }
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor;
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
}

/// <summary>A tween: plays while enabled; ResetToBeginning and PlayReverse only set its state.</summary>
public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public void ResetToBeginning() { }
	public void PlayReverse() { enabled = true; }
}

public class TweenAlpha : UITweener { }
public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }
public class TweenRotation : UITweener { }
public class TweenColor : UITweener { }
