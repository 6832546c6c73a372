/*
 * Tools scene with ToolsSceneBase behaviour; MyAppCore.startTools creates it.
 */
using JTCore;
using JTAppBase;


namespace JTApp
{
	public class MyToolsScene : ToolsSceneBase
	{
		public MyToolsScene( MyAppContext myAppContext ) : base(myAppContext)
		{
		}
	}
}
