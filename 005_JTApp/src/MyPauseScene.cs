/*
 * Pause scene with PauseSceneBase behaviour, given the scene it paused.
 */
using JTCore;
using JTAppBase;


namespace JTApp
{
	public class MyPauseScene : PauseSceneBase
	{
		public MyPauseScene( MyAppContext myAppContext, JTScene previousScene ) : base( myAppContext, previousScene )
		{
		}
	}
}
