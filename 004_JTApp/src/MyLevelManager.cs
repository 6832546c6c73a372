namespace JTApp
{
	using JTCore;
	using JTAppBase;

	/// <summary>
	/// レベルマネージャークラス
	/// </summary>
	public class MyLevelManager : JTLevelManager
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MyLevelManager (JTAppContext appContext) : base(appContext)
		{
			
		}
		
		/// <summary>
		/// レベルリストを作成する。
		/// デフォルトレベルが表示される前に、本処理が呼び出され、レベルリストを作成する。
		/// </summary>
		/// <param name='outLevelList'>
		/// 作成するレベルリスト
		/// </param>
		protected override void setupLevelList (JTArrayList<JTLevelInfo> outLevelList)
		{
			// normal
			JTLevelInfo level = newLevelInfo(MyConstant.LEVEL_NORMAL); // newLevelInfo(int levelID)
			// A single level is offered.
			outLevelList.add(level);
		}		
		
		/// <summary>
		/// Starts the level.
		/// レベルを開始する。
		/// </summary>
		/// <param name='levelId'>
		/// レベルＩＤ。任意の int値。
		/// </param>
		public override void startLevel (int levelId)
		{
			JTAppContext ctx = getAppContext();
			// Each start builds a fresh scene, so distance, score and rocks begin at zero.
			JTScene scene   = new MyGameScene(ctx);
			ctx.startScene(scene);
		}
	}
}
