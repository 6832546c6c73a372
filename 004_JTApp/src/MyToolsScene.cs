namespace JTApp {
	using JTAppBase;

	/// <summary>
	/// ツール画面を処理するクラス。
	/// </summary>
	public class MyToolsScene : ToolsSceneBase {
		/// <summary>
		/// ツール画面処理のコンストラクタ
		/// </summary>
		/// <param name="myAppContext">
		/// A <see cref="MyAppContext"/>
		/// </param>
		public MyToolsScene(MyAppContext myAppContext) : base(myAppContext) {
		}
	}
}
