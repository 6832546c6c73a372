namespace JTApp
{
	using JTAppBase;

	/// <summary>
	/// ポーズ画面 処理クラス。
	/// プラットフォームの 処理クラスを継承していない。
	/// ポーズ画面の見た目は各画面バージョンに依存するが、挙動は共通である。
	/// </summary>
	public class MyPauseScene : PauseSceneBase
	{
		/// <summary>
		/// Keeps the scene that was paused.
		/// </summary>
		public MyPauseScene (MyAppContext myAppContext, JTScene previousScene) : base(myAppContext, previousScene)
		{
		}
	}
}
