namespace JTApp
{
	/// <summary>
	/// アプリケーションの設定値クラス
	/// </summary>
	public class MyAppConfig
	{
		/// <summary>
		/// バージョン文字列
		/// </summary>
		public const string appVersionString = "1.0";

		/// <summary>
		/// 著作権
		/// </summary>
		public const string appCopyrightString = "Copyright (c) Torrilia";

		/// <summary>
		/// プラットフォーム毎のゲーム ID
		/// </summary>
		public const int appGameId = 0;

		/// <summary>
		/// サーバとの共通鍵
		/// </summary>
		public const string appWebSecretKey = "YOUR_WEB_SECRET_KEY";

		/// <summary>
		/// 説明用のゲーム名
		/// </summary>
		public const string appDescName = "PapiMountain";

		/// <summary>
		/// 背景色
		/// </summary>
		public const uint colorBackground = 0xff285795;
	}
}
