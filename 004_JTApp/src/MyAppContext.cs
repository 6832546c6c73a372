namespace JTApp
{
	using JTAppBase;

	/// <summary>
	/// ゲームコンテキストクラス。
	/// ゲーム用の基底クラスを継承する。
	/// プラットフォーム毎にここを継承する分ける。
	/// すなわち、ここで共通部分を、継承先でプラットフォーム毎の処理を書く。
	/// </summary>
	public class MyAppContext : JTAppContext
	{
		/// <summary>
		/// Shared code for all platforms goes here.
		/// </summary>
		public MyAppContext()
		{
		}
	}
}
