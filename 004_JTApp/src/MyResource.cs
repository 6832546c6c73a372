namespace JTApp
{
	using JTCore;
	using JTAppBase;

	/// <summary>
	/// Resource の定義クラス。
	/// Resource ファイルの構成に依存しています。
	/// リソースを追加したい場合は、このクラスを書き換えてください。
	/// myResourceLoader クラスの該当メソッドとセットで修正してください。
	/// </summary>
	public class MyResource : JTObject
	{
		// Image
		public const int IMAGE_GAME_OVER           =  0;	// ゲームオーバー
		public const int IMAGE_JIMEN               =  1;	// 地面
		public const int IMAGE_PAPI       		   =  2;	// パピ
		public const int IMAGE_CLIMBER0      	   =  3;	// クライマー0
		/// <summary>
		/// CLIMBER1 to CLIMBER4 must stay consecutive; the walk animation adds a frame index 0 to 3
		/// to CLIMBER1.
		/// </summary>
		public const int IMAGE_CLIMBER1		       =  4;	// クライマー1
		public const int IMAGE_CLIMBER2		       =  5;	// クライマー2
		public const int IMAGE_CLIMBER3		       =  6;	// クライマー3
		public const int IMAGE_CLIMBER4		       =  7;	// クライマー4
        public const int IMAGE_CLIMBER5            = 8; // クライマー5（落下中）
		public const int IMAGE_HELP                = 9; // ヘルプ
		/// <summary>
		/// Must be one more than the highest image id; images are loaded by these ids.
		/// </summary>
		public const int IMAGES_NUM                = 10; // 読みこむの総数


		// Sound eff
		public const int SOUND_FALL                = 0;  // つぶされた
		public const int SOUND_GO                  = 1;
		public const int SOUND_DON                 = 2;  // ドン（着地）
		/// <summary>
		/// Must be one more than the highest sound id.
		/// </summary>
		public const int SOUNDS_NUM                = 3;  // 読みこむの総数

        // Sound midi
        public const int MUSICS_NUM = 0;
    }
}
