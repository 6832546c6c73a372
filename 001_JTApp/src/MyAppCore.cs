/*
 * Connects this game to the application base class. Each identity, colour, size and count property
 * forwards a constant from MyAppConfig, MyResource, MyConstant or MyGameScene. newAppContext
 * builds the context together with its level manager. LoadContent registers assets after the base
 * class has loaded. The start methods call their base version first and then open the matching
 * scene with the typed context. isGameScene tells play screens apart from title, pause, tools and
 * game-over screens by checking the scene's base type.
 */
using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    /// アプリケーションのメインクラス。ゲームの基本処理をすべて含む。
    /// </summary>
    public class MyAppCore : AppCoreBase
    {
        /// <summary>
        /// バージョン画面のアプリのバージョンを指定してください。
        /// </summary>
        public override string appVersionString
        {
            get
            {
                return MyAppConfig.appVersionString;
            }
        }

        /// <summary>
        /// バージョン画面のコピーライトを指定してください。
        /// </summary>
        public override string appCopyrightString
        {
            get
            {
                return MyAppConfig.appCopyrightString;
            }
        }

        /// <summary>
        /// 本アプリのゲームIDがサーバーに登録されているものが一致しているか、必ず確認してください。
        /// </summary>
        public override int appGameId
        {
            get
            {
                return MyAppConfig.appGameId;
            }
        }

        /// <summary>
        /// 本アプリの秘密コード（このコードは一般に公開しないでください）がサーバーに登録されているものが一致しているか、必ず確認してください。
        /// </summary>
        public override string appWebSecretKey
        {
            get
            {
                return MyAppConfig.appWebSecretKey;
            }
        }

        /// <summary>
        /// サーバーに登録する、本アプリケーションの名前を指定してください。
        /// </summary>
        public override string appDescName
        {
            get
            {
                return MyAppConfig.appDescName;
            }
        }

        /// <summary>
        /// ゲームのキャンバスの背景色を指定してください。
        /// </summary>
        public override int colorBackground
        {
            get
            {
                // The configured colour has its top byte set, so it is larger than int.MaxValue.
                // unchecked keeps the bit pattern as a negative int instead of throwing in a
                // checked context.
                return unchecked((int)MyAppConfig.colorBackground);
            }
        }

        /// <summary>
        /// アプリのトップページ画面のアプリのURLを指定してください。
        /// </summary>
        public override string appWebUrl
        {
            get
            {
                return "http://www.torrilia.example/winphone/";
            }
        }

        /// <summary>
        /// メインクラスのコンストラクタメソッド。
        /// </summary>
        public MyAppCore() 
            : base()
        {

        }

        /// <summary>
        /// アプリケーションが固有に持つアプリケーションコンテキストを生成します。
        /// </summary>
        protected override JTAppContext newAppContext()
        {
            // The back-reference is set before the level manager is created from this context. The
            // level list is then rebuilt, so the context is returned with its levels in place.
            JTAppContext ctx = new MyAppContext_WinPhone();
            ctx.appCore = this;
            ctx.setLevelManager(new MyLevelManager(ctx));
            ctx.getLevelManager().rebuildLevelList();
            return ctx;
        }

        /// <summary>
        /// JTAppContextインスタンスを返しプロパティ。
        /// </summary>
        public MyAppContext myAppContext
        {
            get
            {
                // The cast holds when appContext came from newAppContext, whose
                // MyAppContext_WinPhone derives from MyAppContext.
                return (MyAppContext)appContext;
            }
        }

        /// <summary>
        /// 最初に呼ばれるメソッド。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 素材の読み込みを行うメソッド。
        /// </summary>
        protected override void LoadContent()
        {
            // Base loading runs first; this game's images and sounds are then registered by index
            // through MyResourceLoader.
            base.LoadContent();

            //素材を読み込む
            MyResourceLoader.loadResources(this);
        }

        /// <summary>
        /// タイトル画面を表示するメソッド。
        /// </summary>
        public override void startTitle()
        {
            // Base handling runs before the new scene is started; the other start methods below
            // follow the same order.
            base.startTitle();

            //シーンを始めます。
            startScene(new MyTitleScene(myAppContext));
        }

        /// <summary>
        /// ゲーム終了画面を表示するメソッド。
        /// </summary>
        public override void startGameOver()
        {
            base.startGameOver();

            //シーンを始めます。
            startScene(new MyGameOverScene(myAppContext));
        }

        /// <summary>
        /// 隠しコマンド画面を表示するメソッド。
        /// </summary>
        public override void startTools()
        {
            base.startTools();

            //シーンを始めます。
            startScene(new MyToolsScene(myAppContext));
        }

        /// <summary>
        /// ポーズ画面を表示するメソッド。
        /// </summary>
        public override void startPauseScene()
        {
            base.startPauseScene();

            //シーンを始めます。
            startScene(new MyPauseScene(myAppContext, currentScene));
        }

        /// <summary>
        /// 現在表示中のシーンがプレイ中のゲーム画面だった場合は真を返します。
        /// </summary>
        public override bool isGameScene()
        {
            // A type test, so MyGameScene and any other GameSceneBase subclass count as play
            // screens.
            return (currentScene is GameSceneBase);
        }

        /// <summary>
        /// リソースに登録されたイメージの枚数を返すプロパティ。
        /// </summary>
        public override int imagesNum
        {
            get
            {
                // Must equal the number of images registered in MyResourceLoader.
                return MyResource.IMAGES_NUM;
            }
        }

        /// <summary>
        /// リソースに登録されたサウンドの枚数を返すプロパティ。
        /// </summary>
        public override int soundsNum
        {
            get
            {
                // Must equal the number of sounds registered in MyResourceLoader.
                return MyResource.SOUNDS_NUM;
            }
        }

        /// <summary>
        /// canvasLayout フィールドが取れる値を返します。
        /// </summary>
        public override int canvasLayout
        {
            get
            {
                return MyConstant.CANVAS_LAYOUT_STATIC;
            }
        }

        /// <summary>
        /// キャンバスの幅を返すプロパティ。
        /// </summary>
        public override int canvasWidth
        {
            get
            {
                // The width and height come from the GameSceneBase constants through MyGameScene,
                // 480 by 320, so the app canvas matches the scene's logical size.
                return MyGameScene.CANVAS_WIDTH;
            }
        }

        /// <summary>
        /// キャンバスの高さを返すプロパティ。
        /// </summary>
        public override int canvasHeight
        {
            get
            {
                return MyGameScene.CANVAS_HEIGHT;
            }
        }

        /// <summary>
        /// 加速度センサーの種類を返すプロパティ。
        /// </summary>
        public override int acceleromterType
        {
            get
            {
                // Forwards the constant from MyConstant, currently 0.
                return MyConstant.ACCELEROMETER_TYPE;
            }
        }
    }
}
