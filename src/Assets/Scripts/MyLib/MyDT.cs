namespace MyLib
{
	/// <summary>
	/// 共通データ定義
	/// </summary>
	public static class MyDT
	{
		/// <summary>
		/// ボタンの送り先：同じ名前のオブジェクトへ送る
		/// </summary>
		public enum EnumBtnTarget
		{
			SceneManager,
			SocialManager,
		}
	}
}
