namespace JTApp {
	using JTAppBase;

	/// <summary>
	/// ゲームオーバーを処理するクラス。
	/// </summary>
	public class MyGameOverScene : GameOverSceneBase {
		/// <summary>
		/// ゲームオーバー処理のコンストラクタ
		/// </summary>
		/// <param name="myAppContext">
		/// A <see cref="MyAppContext"/>
		/// </param>
		public MyGameOverScene(MyAppContext myAppContext) : base(myAppContext) {
		}
	}
}
