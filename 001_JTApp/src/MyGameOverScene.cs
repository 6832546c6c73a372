/*
 * Game-over screen, using the base class behaviour with the typed context.
 */
using JTCore;
using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    /// 『ゲーム終了』画面を表現するクラスです。
    /// </summary>
    public class MyGameOverScene : GameOverSceneBase
    {
        public MyGameOverScene(MyAppContext myAppContext)
            : base(myAppContext)
        {

        }
    }
}
