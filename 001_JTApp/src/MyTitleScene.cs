/*
 * Title screen, using the base class behaviour with the typed context.
 */
using JTCore;
using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    ///  タイトル画面。
    /// </summary>
    class MyTitleScene : TitleSceneBase
    {
        public MyTitleScene(MyAppContext myAppContext)
            : base(myAppContext)
        {

        }
    }
}
