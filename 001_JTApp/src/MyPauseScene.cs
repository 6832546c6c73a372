/*
 * Pause screen that receives the scene being paused from MyAppCore.
 */
using JTCore;
using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    /// 『ポーズ』画面を表現するクラスです。
    /// </summary>
    public class MyPauseScene: PauseSceneBase
    {
        public MyPauseScene(MyAppContext myAppContext, JTScene previousScene) :
            base(myAppContext, previousScene)
        {

        }
    }
}
