namespace JTApp
{
	using JTAppBase;

	/// <summary>
	/// ゲーム用アプリ共有の定数クラス
	/// </summary>
	public class MyConstant : JTAppConstant
	{
		/// <summary>
		/// キャンバスレイアウト種別:静的レイアウト
		/// </summary>
		public const int CANVAS_LAYOUT_STATIC     = 1;

		/// <summary>
		/// アクセロメーターの種別
		/// </summary>
		public const int ACCELEROMETER_TYPE       = 0;
		
		/// <summary>
		/// ミスしても減らない
		/// </summary>
		public const bool NO_DAMAGE = false;

		/// <summary>
		/// ゲームレベルの種別: 普通
		/// </summary>
		public const int LEVEL_NORMAL = 1;
	}
}
