namespace JTApp
{
	using JTCore;
	using JTAppBase;

	/// <summary>
	/// アプリケーションコアクラス。
	/// NativeActivity から直接あるいは間接的に呼ばれ、
	/// ゲームアプリケーションを起動する。
    /// 
    /// AppCoreBase: XNA version.
	/// </summary>
	public class MyAppCore : AppCoreBase
	{
		#region Constant

		/// <summary>
		/// バージョン文字列。
		/// (主に) ビルドのちょっと前に上げている。
		/// </summary>
		/// <value>
		/// The app version string.
		/// </value>
		public override string appVersionString
		{
			get{
				return MyAppConfig.appVersionString;
			}
		}

		/// <summary>
		/// appCopyrightString
		/// 著作権
		/// </summary>
		/// <value>
		/// The app copyright string.
		/// </value>
		public override string appCopyrightString
		{
			get{
				return MyAppConfig.appCopyrightString;
			}
		}

		/// <summary>
		/// appGameId
		/// プラットフォーム毎のゲーム ID
		/// </summary>
		/// <value>
		/// The app game identifier.
		/// </value>
		public override int appGameId
		{
			get{
				return MyAppConfig.appGameId;
			}
		}

		/// <summary>
		/// appWebSecretKey : サーバとの共通鍵。
		/// ランキングなどで利用
		/// </summary>
		/// <value>
		/// The app web secret key.
		/// </value>
		public override string appWebSecretKey
		{
			get{
				return MyAppConfig.appWebSecretKey;
			}
		}
    
		/// <summary>
		/// appDescName
		/// 説明用のゲーム名
		/// </summary>
		/// <value>
		/// The name of the application desc.
		/// </value>
		public override string appDescName
		{
			get{
				return MyAppConfig.appDescName;
			}
		}
		

		/// <summary>
		/// colorBackground
		/// 背景色
		/// </summary>
		/// <value>
		/// The color background.
		/// </value>
		public override int colorBackground
		{
			get{
				return unchecked((int)MyAppConfig.colorBackground);
			}
		}

		/// <summary>
		/// appWebUrl
		/// ゲーム作成者の web site URI.
		/// </summary>
		/// <value>
		/// The application web URL.
		/// </value>
		public override string appWebUrl 
		{
			get {
				return "http://www.torrilia.example/winphone/";
			}
		}

		#endregion Constant


		#region Method

		/// <summary>
		/// Creates a new instance of MyAppCore.
		/// </summary>
		public MyAppCore()
		{
		}

		/// <summary>
		/// JTAppContextか、派生したクラスのnewし、JTAppContextのアプリケーションコアの
		/// 適した派生クラスのレベルマネジャーを作成 とレベルリストのビルドを行う。
		/// </summary>
		/// <returns>The app context.</returns>
		protected override JTAppContext newAppContext()
		{
			// The level manager needs the context, and the level list is built before the context
			// is returned.
			JTAppContext context = new MyAppContext_WinPhone();
			context.appCore = this;
			
			JTLevelManager levelManager = new MyLevelManager(context);
			context.setLevelManager(levelManager);
			context.getLevelManager().rebuildLevelList();

			return context;
		}

		/// <summary>
		/// appContext を MyAppContext型で返す。
		/// キャストが面倒なので。
		/// </summary>
		/// <value>appCore</value>
		public MyAppContext myAppContext{
			get {	return (MyAppContext) appContext;	}
		}

		/// <summary>
		/// Initialize given services and components.
		/// </summary>
		protected override void Initialize ()
		{
			base.Initialize ();
		}

		/// <summary>
		/// Content のロード時の処理.
		/// </summary>
		protected override void LoadContent()
		{
			base.LoadContent();
			
			// リソースのロード
			MyResourceLoader.loadResources(this);
		}

		/// <summary>
		/// タイトルシーンから始める。
		/// </summary>
		public override void startTitle()
		{
			base.startTitle();
			
			// The base call runs first, then the scene is started.
			startScene(new MyTitleScene(myAppContext));		// ←ここ
		}

		/// <summary>
		/// ゲームオーバーシーンから始める
		/// </summary>
		public override void startGameOver()
		{
			base.startGameOver();
			
			startScene(new MyGameOverScene(myAppContext));		// ←ここ
		}
		
		/// <summary>
		/// トゥールシーンを開始する。
		/// </summary>
		public override void startTools()
		{
			base.startTools();
			
			startScene(new MyToolsScene(myAppContext));		// ←ここ
		}
		
		///
		/// <summary>
		/// Starts the pause scene.
		/// ポーズシーンを開始する。
		/// </summary>
		public override void startPauseScene()
		{
			base.startPauseScene();
			
			// The current scene is handed over so the pause scene can return to it.
			startScene(new MyPauseScene(myAppContext, currentScene));		// ←ここ
		}
		
		/// <summary>
		/// Determines whether this instance is game scene.
		/// 現在のシーンがゲームシーンかどうか。
		///（ゲーム中かどうかではない)
		/// </summary>
		/// <returns>
		/// <c>true</c> if this instance is game scene; otherwise, <c>false</c>.
		/// </returns>
		public override bool isGameScene()
		{
			// True for any scene derived from GameSceneBase, whatever its state.
			return currentScene is GameSceneBase;
		}

		#endregion Method

		#region Constant Options


		/// <summary>
		/// Gets the images number.
		/// MyResource.IMAGES_NUM
		/// </summary>
		/// <value>
		/// The images number.
		/// </value>
		public override int imagesNum {
			get {
				return MyResource.IMAGES_NUM;
			}
		}
		
		/// <summary>
		/// Gets the sounds number.
		/// MyResource.SOUNDS_NUM
		/// </summary>
		/// <value>
		/// The sounds number.
		/// </value>
		public override int soundsNum {
			get {
				return MyResource.SOUNDS_NUM;
			}
		}


		/// <summary>
		/// 画面サイズのパターン。
		/// 
		/// MyConstant.CANVAS_LAYOUT_STATIC なら利用する値で指定した絶対値で、
		/// JTConstant.CANVAS_LAYOUT_STRETCH なら Native デバイスのサイズを基準とします。
		/// 
		/// 変えると不具合になるかも。
		/// 
		/// </summary>
		/// <value>
		/// The type of the canvas layout.
		/// </value>
		public override int canvasLayout {
			get {	return MyConstant.CANVAS_LAYOUT_STATIC;	}
		}

		/// <summary>
		/// キャンバスの幅を取得する。
		/// CANVAS_WIDTH
		/// </summary>
		/// <value>
		/// The width of the canvas.
		/// </value>
		public override int canvasWidth {
			// The app canvas size matches the scene constants, so convX and convY map to the whole
			// screen.
			get {	return GameSceneBase.CANVAS_WIDTH;	}
		}

		/// <summary>
		/// キャンバスの高さを取得する。
		/// CANVAS_HEIGHT
		/// </summary>
		/// <value>
		/// The height of the canvas.
		/// </value>
		public override int canvasHeight {
			get {	return GameSceneBase.CANVAS_HEIGHT;	}
		}


		/// <summary>
		/// Gets the type of the acceleromter.
		/// アクセロメーターのタイプを取得する。
		/// ここから対応タイプを返す。
		/// AccelerometerType.TYPE_NONE
		/// AccelerometerType.TYPE_ORIENTATION
		/// AccelerometerType.TYPE_ACCELEROMETER
		/// AccelerometerType.TYPE_GYROSCOPE
		/// </summary>
		/// <value>
		/// The type of the acceleromter.
		/// </value>
		public override int acceleromterType {
			get {	return MyConstant.ACCELEROMETER_TYPE;	}
		}

		#endregion Constants Options
	}
}
