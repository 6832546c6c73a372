/*
 * Tools screen, using the base class behaviour with the typed context.
 */
using JTCore;
using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    /// 『隠しコマンド』画面を表現するクラスです。
    /// </summary>
    public class MyToolsScene : ToolsSceneBase
    {
        public MyToolsScene(MyAppContext myAppContext)
            : base(myAppContext) 
        {

        }
    }
}
