namespace JTApp {
	using JTCore;
	using JTAppBase;

	/// <summary>
	/// Resource の読込みを行うクラス。
	/// Resource ファイルの構成に依存しています。
	/// リソースを追加したい場合は、このクラスを書き換えてください。
	/// MyResource.cs とセットで修正してください。
	/// </summary>
	public class MyResourceLoader
	{
		/// <summary>
		/// ロード処理 を行う。
		/// AppCoreからコールされる。
		/// </summary>
		/// <param name="owner">AppCore クラスのインスタンス</param>
		public static void loadResources(MyAppCore owner) {
			// Image のロード
			owner.loadImage(MyResource.IMAGE_GAME_OVER, "gameover");
			// The ground image has its edges cut right after loading, before any draw uses it.
			owner.loadImage(MyResource.IMAGE_JIMEN, "jimen");
			owner.cutEdgeImage(MyResource.IMAGE_JIMEN);
			owner.loadImage(MyResource.IMAGE_PAPI, "papi");
			owner.loadImage(MyResource.IMAGE_CLIMBER0, "climber0");
			owner.loadImage(MyResource.IMAGE_CLIMBER1, "climber1");
			owner.loadImage(MyResource.IMAGE_CLIMBER2, "climber2");
			owner.loadImage(MyResource.IMAGE_CLIMBER3, "climber3");
			owner.loadImage(MyResource.IMAGE_CLIMBER4, "climber4");
			owner.loadImage(MyResource.IMAGE_CLIMBER5, "climber5");
			owner.loadImage(MyResource.IMAGE_HELP, "help");

			// Sound のロード
			owner.loadSound(MyResource.SOUND_FALL, "fall2");
			owner.loadSound(MyResource.SOUND_GO, "go");
			owner.loadSound(MyResource.SOUND_DON, "don2_22k");
			// SOUND_DON, which plays on each landing, is set to 50.
			owner.setSoundVolume(MyResource.SOUND_DON,50);
		}
	}
}
