/*
 * Application core that feeds MyAppConfig values and the scene canvas size to the base framework.
 * It builds the app context with its level manager and loads resources. It also turns each
 * framework scene request into the matching concrete scene, calling the base start method before
 * starting the new scene.
 */
using System;

using JTCore;
using JTAppBase;


namespace JTApp
{
	
	public class MyAppCore : AppCoreBase
	{
		public override String appVersionString
		{
			get { return MyAppConfig.appVersionString; }
		}
		
		public override String appCopyrightString
		{
			get { return MyAppConfig.appCopyrightString; }
		}
		
		public override int appGameId
		{
			get { return MyAppConfig.appGameId; }
		}
		
		public override String appWebSecretKey
		{
			get { return MyAppConfig.appWebSecretKey; }
		}
		
		public override String appDescName
		{
			get { return MyAppConfig.appDescName; }
		}
		
		public override int colorBackground
		{
			// The uint constant exceeds int.MaxValue, so unchecked reinterprets its bits as a
			// negative int instead of raising a compile-time overflow error.
			get { return unchecked((int)(MyAppConfig.colorBackground)); }
		}
		
		
		public override String appWebUrl
		{
			get { return "http://www.torrilia.example/winphone/"; }
		}
		
		
		public MyAppCore() : base()
		{
		}
		
		protected override JTAppContext newAppContext()
		{
			JTAppContext ac = new MyAppContext_WinPhone();
			
			ac.appCore = this;
			// The level manager is attached before rebuildLevelList, which is reached through the
			// context's level manager.
			ac.setLevelManager( new MyLevelManager(ac) );
			ac.getLevelManager().rebuildLevelList();
			
			return ac;
		}
		
		public MyAppContext myAppContext
		{
			// The cast throws if appContext is not a MyAppContext.
			get { return (MyAppContext)appContext; }
		}
		
		/////////////////////////////////////
		/////////////////////////////////////
		// Initialize / LoadContent
		
		protected override void Initialize()
		{
			base.Initialize();
		}
		
		protected override void LoadContent()
		{
			base.LoadContent();
			
			// Loads the images and sounds indexed in MyResource once the base content is loaded.
			MyResourceLoader.loadResources(this);
		}
		
		
		///////////////////////////////
		// App scene
		
		public override void startTitle()
		{
			base.startTitle();
			startScene( new MyTitleScene(myAppContext) );
		}
		
		public override void startGameOver()
		{
			base.startGameOver();
			startScene( new MyGameOverScene(myAppContext) );
		}
		
		public override void startTools()
		{
			base.startTools();
			startScene( new MyToolsScene(myAppContext) );
		}
		
		public override void startPauseScene()
		{
			base.startPauseScene();
			// Hands the current scene to the pause scene as its previous scene.
			startScene( new MyPauseScene(myAppContext,currentScene) );
		}
		
		/////////////////////////////////////
		/////////////////////////////////////
		// resource
		
		
		public override bool isGameScene()
		{
			// True for MyGameScene or any other GameSceneBase subclass, false otherwise.
			return currentScene is GameSceneBase;
		}
		
		public override int imagesNum
		{
			get { return MyResource.IMAGES_NUM; }
		}
		public override int soundsNum
		{
			get { return MyResource.SOUNDS_NUM; }
		}
		
		public override int canvasLayout
		{
			get { return MyConstant.CANVAS_LAYOUT_STATIC; }
		}
		
		public override int canvasWidth
		{
			// Reusing GameSceneBase's constants keeps the app canvas and the scenes' logical 320
			// by 480 size in step.
			get { return GameSceneBase.CANVAS_WIDTH; }
		}
		
		public override int canvasHeight
		{
			get { return GameSceneBase.CANVAS_HEIGHT; }
		}
		
		public override int acceleromterType
		{
			get { return MyConstant.ACCELEROMETER_TYPE; }
		}
	}
}
