/*
 * Title scene with TitleSceneBase behaviour; MyAppCore.startTitle creates it.
 */
using JTCore;
using JTAppBase;

namespace JTApp
{
	class MyTitleScene : TitleSceneBase
	{
		public MyTitleScene( MyAppContext myAppContext ) : base(myAppContext)
		{
		}
		
	}
}
