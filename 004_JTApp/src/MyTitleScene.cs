namespace JTApp
{
	using JTAppBase;

	/// <summary>
	/// タイトルを処理するクラス。
	/// タイトルのUIの構成に依存しています。
	/// ゲームの形態がタイトル処理と合わない場合は、
	/// TitleSceneBase クラスを継承するのではなく、
	/// JTScene クラスを継承して独自に作ってください。
	/// 
	/// 通常はバナーとタッチするとゲームを開始するという
	/// 処理でよいと思います。
	/// </summary>
	internal class MyTitleScene : TitleSceneBase {
		/// <summary>
		/// タイトル処理のコンストラクタ
		/// </summary>
		/// <param name="myAppContext">
		/// A <see cref="MyAppContext"/>
		/// </param>
		public MyTitleScene(MyAppContext myAppContext) : base(myAppContext) {
		}
	}
}
