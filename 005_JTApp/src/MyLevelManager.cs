/*
 * Registers one level of type LEVEL_NORMAL. startLevel ignores levelId and always starts a fresh
 * MyGameScene through the app context.
 */
using JTCore;
using JTAppBase;

namespace JTApp
{
	public class MyLevelManager : JTLevelManager
	{
		public MyLevelManager(JTAppContext appContext) : base(appContext)
		{
		}
		
		protected override void setupLevelList( JTArrayList<JTLevelInfo> outLevelList )
		{
			JTLevelInfo levelInfo;
			
			// level 1
			levelInfo = (newLevelInfo( MyConstant.LEVEL_NORMAL ));
			outLevelList.add( levelInfo );
		}
		
		public override void startLevel( int levelId )
		{
			JTAppContext appContext = getAppContext();
			JTScene scene = new MyGameScene(appContext);
			appContext.startScene(scene);
		}
	}
}
