/// <summary>
/// サウンドの種類
/// </summary>
public enum enumSoundType
{
	BGM,
	SE,
}

/// <summary>
/// 効果音の名前（名前のまま再生する）
/// </summary>
public enum EnumAudioName
{
	button,
	futa,
	ashi,
}

/// <summary>
/// ステージ4の場所：名前のnの番号が場所番号
/// </summary>
public enum ENUM_BG_NOW_N
{
	n01_h_bg01 = 1,
	n02_h_bg02,
	n03_h_bg14,
	n04_h_bg04,
	n05_h_bg03,
	n06_h_bg06,
	n07_h_bg07,
	n08_h_bg08,
	n09_h_bg09,
	n010_h_bg10,
	n011_h_bg11,
	n012_h_bg12,
	n013_h_bg13,
	n014_h_bg14,
	n015_h_bg15,
	n016_h_bg16,
}

namespace MyAdMob
{
	/// <summary>
	/// バナーの位置
	/// </summary>
	public enum EnumBannerPos
	{
		Top,
		Bottom,
		Both,
	}
}
