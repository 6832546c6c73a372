/*
 * Has one level, LEVEL_NORMAL. startLevel does not read the id it is given; every call starts a
 * new MyGameScene through the context.
 */
using JTCore;
using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    /// このアプリケーションのレベル管理クラス。
    /// 
    /// あるレベルのIDから、そのレベルして動作させるゲーム画面のクラスを得ることができる。
    /// </summary>
    public class MyLevelManager : JTLevelManager
    {
        public MyLevelManager(JTAppContext appContext)
            : base(appContext)
        {
        }

        protected override void setupLevelList(JTArrayList<JTLevelInfo> outLevelList)
        {
            JTLevelInfo info1 = newLevelInfo(MyConstant.LEVEL_NORMAL);
            //後続レベルはない
            outLevelList.add(info1);
        }

        public override void startLevel(int levelId)
        {
            JTAppContext ctx = getAppContext();
            JTScene m;

            //プレイ中ゲーム画面の確保
            m = new MyGameScene(ctx);
            // The scene's constructor has already set up labels and begun round 1 before it is
            // handed over.
            ctx.startScene(m);
        }
    }
}
