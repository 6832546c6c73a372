/*
 * Game-over scene using GameOverSceneBase behaviour unchanged; MyAppCore.startGameOver creates it.
 */
using JTCore;
using JTAppBase;

namespace JTApp
{
	public class MyGameOverScene : GameOverSceneBase
	{
		public MyGameOverScene( MyAppContext myAppContext ) : base(myAppContext)
		{
		}
		
	}
}
