/*
 * Hosts the game loop shared by the apps built on it: derived classes supply identity, canvas and
 * resource counts through abstract members, and this class drives startup, per-frame input,
 * persistence and web requests. Initialize creates the app context, restores saved settings,
 * prepares the random ARID and the hashed device id, then shows the title. Each Update polls the
 * Back button and touch panel into the canvas's touch info before ticking the current scene, and
 * Draw renders that same scene. Scores and settings go to IsolatedStorageSettings, and a CRC32
 * tied to appWebSecretKey guards the saved score and signs the URLs opened in the browser.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Phone.Info;
using Microsoft.Phone.Tasks;
using Microsoft.Devices.Sensors;
using Microsoft.Phone.Shell;
using System.Security.Cryptography;
using System.Windows;
using JTCore;

namespace JTAppBase
{
	/// <summary>
	/// TID v4 提供のアプリケーション群が利用するコアエンジン
	/// 
	/// 本クラスではオーバライド可能な個別のアプリケーション固有の処理を定義するとともに
	/// 各アプリケーションから利用可能なシステムリソースやライブラリを定義する
	/// 
	///  - 各アプリケーションはすべて本クラスを基盤とする
	///  - 本クラスを具体化する形で、アプリケーション固有の挙動の実装を行う。
	/// </summary>
public abstract class AppCoreBase : Microsoft.Xna.Framework.Game
{
	/// <summary>
	/// Text encoding used across the apps; Initialize still calls Encoding.UTF8 directly when
	/// hashing the device id.
	/// </summary>
	public static Encoding DEFAULT_ENCODING = Encoding.UTF8;

	// ARIDのバイト数
	private const int ARID_BYTES = 16;

	/// <summary>
	/// Prepended to the hex device id before SHA-1 hashing in Initialize.
	/// </summary>
	private const String SHA1_PREFIX_WINPHONE = "net.torrilia.tid.winphone.";

	/// <summary>システム提供画像にアクセスするときのインデックスの基準値 </summary>
	public const int SYSIMAGE_BASE = 0x10000000;

	/// <summary>システム提供のタイトル画像にアクセスするときのインデックス </summary>
	public const int SYSIMAGE_TITLE = 0x10000000;

	/// <summary>システム提供のバナー画像(portrait)にアクセスするときのインデックス </summary>
	public const int SYSIMAGE_AM_DEFAULT_BANNER_PORTRAIT = 0x10000001;

	/// <summary>システム提供のバナー画像(landscape)にアクセスするときのインデックス </summary>
	public const int SYSIMAGE_AM_DEFAULT_BANNER_LANDSCAPE = 0x10000002;

	/// <summary>システム提供のバナー1画像にアクセスするときのインデックス </summary>
	public const int SYSIMAGE_BANNER1 = 0x10000003;

	/// <summary>システム提供画像数 </summary>
	public const int SYSIMAGES_NUM = 4;

	/** フォントサイズ */
	public const float FONT1_SIZE = 67.2f;

	/** IsolatedStorage利用時に使用するキー名 */
	public const String KEY_currentLevelId = "currentLevelId"; 
	/// <summary>
	/// Settings key for the stored APPBASE_VERSION; saveSettings always writes the current
	/// constant, and loadSettings reads it into loadedAppBaseVersion.
	/// </summary>
	public const String KEY_APPBASE_VERSION = "APPBASE_VERSION"; 
	public const int APPBASE_VERSION = 2; 
	public const String KEY_soundEnabled = "soundEnabled"; 

	/// <summary>
	/// The four latestScore keys are saved together, and loadSettings checks them as a group
	/// against the stored hash.
	/// </summary>
	public const String KEY_latestScoreValue = "latestScoreValue";
	public const String KEY_latestScoreLevelId = "latestScoreLevelId";
	public const String KEY_latestScoreTime = "latestScoreTime";
	public const String KEY_latestScoreHash = "latestScoreHash";
	/// <summary>
	/// Settings key for the 16-byte ARID, which is kept as a byte array.
	/// </summary>
	public const String KEY_arid = "arid";


	/** デバイス上で動作するプラットフォームアプリケーションの種別値 */
	public const int TERMINAL_TYPE_WINPHONE = 3;

	/** Web遷移先：タイトルからの遊び方 */
	public const int WebTarget_HowToPlay_FromTitle = 1;
	/** Web遷移先：タイトルからの他のゲーム */
	public const int WebTarget_OtherGames_FromTitle = 2;
	/** Web遷移先：GameOverからの他のゲーム */
	public const int WebTarget_OtherGames_FromGameOver = 3;
	/** Web遷移先：ハイスコアランキング */
	public const int WebTarget_HighScoreRanking = 4;
	/** Web遷移先 新バージョン確認 */
	public const int WebTarget_CheckNewVersion = 5;



	/// <summary> ホスト固有情報 </summary>
	GraphicsDeviceManager graphics;

	/** 描画用 */
	public SpriteBatch spriteBatch;

	/// <summary> 実行環境コンテキスト </summary>
	JTAppContext appCtx_;

	/** 端末識別子(ハッシュ化済み、ARIDとXOR済み) */
	byte[] htid_;

	/// <summary> マルチタッチを利用するかどうか </summary>
	public bool useMultiTouch;

	/** 現在のシーン */
	public JTScene currentScene;

	/** テクスチャ */
	Texture2D[] textures_;

	/** テクスチャ(システム提供) */
	Texture2D[] sysTextures_;

	/** １ﾄﾞｯﾄテクスチャ */
	public Texture2D texWhiteDot;
	/** サウンド効果 */
	SoundEffect[] sounds_;

	/* フォント */
	SpriteFont font1_;

	/** 音声状態フラグ	 */
	public bool soundEnabled = true;

	/// <summary> 開始レベル(レベルID) </summary>
	public int currentLevelId;

	/** セーブ情報から読み取ったAppBaseのversion。保存直前ではversion最新値にあげている */
	public int loadedAppBaseVersion;

	// ハイスコア情報保存スロット

	/** 前回得点値 */
	public int latestScoreValue;

	/** 前回得点時のレベルID */
	public int latestScoreLevelId;

	/** 取得時間 */
	public long latestScoreTime;

	/** 得点値判定用 */
	public uint latestScoreHash;

	/** アプリケーションリザレクションID */
	public byte[] arid_;

	//=================================================================//
	/** バージョン文字列処理 (not null) */
	public abstract String appVersionString
	{
		get;
	} // appVersionString {..}

	/** コピーライト文字列処理 (not null) */
	public abstract String appCopyrightString
	{
		get;
	} // appCopyrightString {..}

	/** ゲームID取得処理 */
	public abstract int appGameId
	{
		get;
	} // appGameId {..}

	/** 署名キー取得処理 (not null)*/
	public abstract String appWebSecretKey
	{
		get;
	} // appWebSecretKey {..}

	/** クラス説明文文字列処理 (not null) */
	public abstract String appDescName
	{
		get;
	} // appDescName {..}

	/** 背景色 */
	public abstract int colorBackground
	{
		get;
	} // colorBackground {..}


	/** アプリケーション説明ページURI文字列 (not null) */
	public abstract String appWebUrl
	{
		get;
	} // appWebUrl {..}


	//=================================================================//
	/**
	 * アプリケーションコンテキストの初期化のために派生クラスで実装すべきメソッド.
	 * システムの初期化シーケンスで呼ばれる
	 * 
	 * @return 実行環境コンテキストのインスタンス
	 */
	protected abstract JTAppContext newAppContext();

	//=================================================================//
	/** アプリケーションの画像リソース数 */
	public abstract int imagesNum
	{
		get;
	} // imagesNum {..}

	/** アプリケーションの効果音定義数 */
	public abstract int soundsNum
	{
		get;
	} // soundsNum {..}

	//=================================================================//
	/** ゲームシーンを実装しているかどうか */
	public abstract bool isGameScene();

	/** キャンバスサイズ指定(0=PORTRAIT/1=LANDSCAPE) */
	public abstract int canvasLayout
	{
		get;
	} // canvasLayout {..}

	/** キャンバス基本横幅 */
	public abstract int canvasWidth
	{
		get;
	} // canvasWidth {..}

	/** キャンバス基本縦幅 */
	public abstract int canvasHeight
	{
		get;
	} // canvasHeight {..}


	public JTAppContext appContext
	{
		get
		{
			return appCtx_;
		} // appContext {..}
	}


	/// <summary>
	/// 加速度センサ対応機種の種別：TYPE_NONE: 加速度センサ非対応、 TYPE_FLAT: 加速度センサ対応、 TYPE_VERTICAL: 傾きセンサ対応
	/// </summary>
	public abstract int acceleromterType
	{
		get;
	} // accelerometerType {..}

    /// <summary>
    /// ゲーム マネジャを作成します。
    /// </summary>
    public AppCoreBase()
    {
        // GraphicsDeviceManager must be created in the constructor so that the orientation and
        // back buffer settings below and in startScene apply to it.
        graphics = new GraphicsDeviceManager(this);
        Content.RootDirectory = "Content";

		// canvasLayout is read here, inside the base constructor, so a derived override must not
		// depend on fields that the derived constructor sets; any value other than the two layout
		// constants keeps the default orientation.
		switch( canvasLayout )
		{ 
			case JTAppConstant.CANVAS_LAYOUT_PORTRAIT:
				graphics.SupportedOrientations = DisplayOrientation.Portrait;
				break;
			case JTAppConstant.CANVAS_LAYOUT_LANDSCAPE:
				graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft;
				break; 
		} // switch

		// Frame rate is 30 fps by TargetElapsedTime value.
		TargetElapsedTime = TimeSpan.FromTicks(1000L * 1000 * 10 / 30);
		// While the game is inactive, each loop pass sleeps for one second.
		InactiveSleepTime = TimeSpan.FromSeconds(1);
		
    } // AppCoreBase()

    /// <summary>
    /// このゲームで必要なリソースを読み込むことができるようになり、
    /// グラフィック デバイスにアクセスできる状態なっています。
    /// グラフィック以外のゲーム コンポーネントをここでは初期化する必要があります。
    /// </summary>
    protected override void Initialize()
    {
		// base.Initialize runs first, and every step below needs the app context it leads to.
		base.Initialize();

		// ScIntHolder.initKey throws while its app key is zero, so this key must be set before any
		// ScIntHolder is created, including any created by newAppContext.
		ScIntHolder.setAppKey((int)JTAppUtil.calcCrc32(appWebSecretKey));

		appCtx_ = newAppContext();
		// Default level first; loadSettings may replace it with the saved one, and
		// fixLevelIdByMenuItemList then adjusts the result against the current menu item list.
		currentLevelId = appCtx_.getLevelManager().getDefaultLevelId();

		// IsolatedStorage設定の読み込みおよび反映
		loadSettings();
		currentLevelId = appCtx_.getLevelManager().fixLevelIdByMenuItemList(
				currentLevelId);

		// ARID未設定の場合、乱数で16バイトのAppResurrectionIdを取得してストレージに格納しておく。
		if (arid_ == null || arid_.Length != ARID_BYTES)
		{
			// Runs on first launch or when the stored ARID is missing or has the wrong length; the
			// new value is saved at once so later runs reuse it.
			arid_ = new byte[ARID_BYTES];
			var rng = new RNGCryptoServiceProvider();
			rng.GetBytes(arid_);
			saveSettings();
		} // if
		appCtx_.logD("arid: " + JTAppUtil.bytesToHexString(arid_));

		// 端末識別子取得
		byte[] tidSrc = getDeviceExtendedProperty<byte[]>("DeviceUniqueId", null);
		// Without a usable id of at least four bytes, htid_ stays empty and the web requests carry
		// an empty htid string.
		if ( tidSrc != null && tidSrc.Length >= 4 ) {
			string workTidSrc = JTAppUtil.bytesToHexString(tidSrc);
			appCtx_.logD("tid: " + workTidSrc);
			string s = SHA1_PREFIX_WINPHONE + workTidSrc;
			// SHA-1 gives a 20-byte htid_ whenever a device id was found.
			htid_ = new SHA1Managed().ComputeHash( Encoding.UTF8.GetBytes(s) );
		} else {
			htid_ = new byte[ 0 ];
		} // if
		appCtx_.logD("htid(src): " + JTAppUtil.bytesToHexString(htid_));

		// 端末識別子取得：ランダム値とXOR
		if ( (arid_ != null) && (arid_.Length > 0) )
		{ 
			for( int i = 0; i < htid_.Length; i++ )
			{
				// ARID bytes repeat cyclically: with a 20-byte hash and a 16-byte ARID, hash byte
				// 16 is XORed with arid_[0] and byte 19 with arid_[3].
				htid_[ i ] = (byte)(htid_[ i ] ^ arid_[ i % arid_.Length ]);
			} // for
			appCtx_.logD("htid(xor arid): " + JTAppUtil.bytesToHexString(htid_));
		} // if

		// Start AccelerometerHelper if accelerometerType is enable.
		if ( acceleromterType != JTAccelerometerHelper.ACCELEROMETER_TYPE_NONE )
		{ 
			// The sensor starts only for games that declare an accelerometer type; Update still
			// calls tick() every frame.
			appCtx_.getAccelerometerHelper().start();
		} // if
		
		// Create and launch TitleScene
		startTitle();
    } // Initialize()

	/// <summary> ゲーム終了時の処理 </summary>
	protected override void OnExiting(Object sender, EventArgs args) {
		// Only the base handling runs; settings are written by saveSettings at their own call
		// sites, not here.
		base.OnExiting(sender, args);
	} // OnExiting()

	/** デバイスプロパティを取得する */
	private static T getDeviceExtendedProperty<T>(String key, T defaultVal) {
		// Returns defaultVal if the key is absent, the value is not of type T, or the lookup
		// throws.
		try {
			object ret = defaultVal;
			if (DeviceExtendedProperties.TryGetValue(key, out ret) &&
					ret is T) {
				return (T) ret;
				
			} // if
		}
		catch (Exception e) {}
		return defaultVal;
	} // getDeviceExtendedProperty()

	/** ゲーム開始 */
	public void startGame() {
		// アプリケーション実行中はスリープ状態に落ちないようにする
		PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;

		// ゲームレベル設定に従ったゲームを開始する
		appCtx_.startLevel(currentLevelId);
	} // startGame()


	/// <summary>
	/// LoadContent はゲームごとに 1 度呼ばれ、ここでコンテンツをすべて読み込みます。
	/// </summary>
	protected override void LoadContent()
	{
		// Array sizes come from imagesNum and soundsNum; the slots are filled later by loadImage
		// and loadSound using indices below those counts.
		spriteBatch = new SpriteBatch( GraphicsDevice );
		textures_ = new Texture2D[imagesNum];
		sounds_ = new SoundEffect[soundsNum];

		font1_ = Content.Load<SpriteFont>( "font1" );

		// A one-pixel white texture built in code rather than loaded from Content.
		texWhiteDot = new Texture2D(GraphicsDevice, 1, 1);
		texWhiteDot.SetData(new Color[] { Color.White });

		sysTextures_ = new Texture2D[SYSIMAGES_NUM];
		// Must come after sysTextures_ is allocated, because loadSysImage writes into it.
		loadSysTextures();

	} // LoadContent()

    /// <summary>
    /// UnloadContent はゲームごとに 1 度呼ばれ、ここでコンテンツをすべてアンロードします。
    /// </summary>
    protected override void UnloadContent()
    {
		// Disposes every loaded texture and sound, then nulls the arrays, so getTexture and
		// getSound can't be used after unloading.
		for ( int i = 0; i < textures_.Length; i++ )
		{ 
			textures_[ i ].Dispose();
		} // for
		textures_ = null;
		for ( int i = 0; i < sysTextures_.Length; i++ )
		{ 
			sysTextures_[ i ].Dispose();
		} // for
		sysTextures_ = null;
		foreach ( var sound in sounds_ )
		{ 
			sound.Dispose();
		} // foreach
		sounds_ = null;

		texWhiteDot.Dispose();
		texWhiteDot = null;
    }

    /// <summary>
    /// 各フレームでゲーム ロジック (主にタッチ インタラクション) を処理します。
    /// </summary>
    /// <param name="gameTime">このメソッドが呼ばれた時点でのゲームの状態を含む時間情報。</param>
    protected override void Update(GameTime gameTime)
    {
		// Back is handled by the current scene type, tested in this order: title exits, game asks
		// to pause, pause resumes, and anything else returns to the title.
		if ( GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed )
		{
			if ( isTitleScene() ) {
				// Title時に [戻る]を受け取った場合、アプリケーション終了とする。
				Exit();
			} else 
			if ( isGameScene() ) {
				// Game中に [戻る]を受け取った場合、PauseSceneを表示する。
				startPauseScene();
			} else
			if ( isPauseScene() ) {
				// Pause中に [戻る]を受け取った場合、処理はpauseSceneに委譲する。
				((PauseSceneBase)currentScene).onButtonClicked( PauseSceneBase.BUTTON_RESUME );
			} else {
				// それ以外(GameOver時など)に [戻る]を受け取った場合、タイトルへ戻る。
				startTitle();
			} // if
		} // if

		var s = currentScene;
		if ( s != null )
		{ 
			// Single-touch mode copies only the first touch point; down is cleared first so that a
			// frame with no touches reads as released.
			if ( !useMultiTouch )
			{ 
				var touchInfo = appCtx_.getCanvas().getTouchInfo();
				touchInfo.setDown( false );
				TouchCollection collection = TouchPanel.GetState();
				foreach ( var v in collection )
				{ 
					touchInfo.setDown( true );
					touchInfo.setX( v.Position.X );
					touchInfo.setY( v.Position.Y );
					break;
				} // foreach
			} else {
				var multiTouchInfos = appCtx_.getCanvas().getMultiTouchInfos();
				int infoCount = multiTouchInfos.size();
				int touchingCount = 0;

				TouchCollection collection = TouchPanel.GetState();
				foreach (var v in collection) {
					
					JTTouchInfo touchInfo;
					// Entries from earlier frames are reused in order, and new ones are added only
					// when more fingers are down than before.
					if (touchingCount < infoCount) {
						// 既存配列のインスタンスを再利用する
						touchInfo = multiTouchInfos.get(touchingCount);
					} else {
						// 最初のタッチポイントには getTouchInfo() のインスタンスを利用し、
						// 以降のタッチポイントには新しいインスタンスを作成する。
						if (touchingCount == 0) {
							// When the list is empty, the first point reuses the canvas's own
							// touch info, so single-touch code sees the same object as list entry
							// 0.
							touchInfo = appCtx_.getCanvas().getTouchInfo();
						} else {
							touchInfo = new JTTouchInfo();
						} // if
						multiTouchInfos.add(touchInfo);
					} // if

					touchInfo.setDown(true);
					touchInfo.setX(v.Position.X);
					touchInfo.setY(v.Position.Y);
					touchingCount++;
				} // foreach

				// どこにもタッチしていない場合、代表のタッチ情報を離した状態にする
				if (touchingCount == 0) {
					appCtx_.getCanvas().getTouchInfo().setDown( false );
				} // if

				// 今回のフレームでタッチされていない分のタッチ情報を配列から削除する
				for (int i = infoCount; i > touchingCount; i--) {
					// Trims the list from the end down to this frame's count; with 3 stored and 1
					// touching, indices 2 and then 1 are removed, leaving 1.
					multiTouchInfos.remove(--infoCount);
				} // for
			} // if

			// Per frame, the accelerometer is sampled before the scene ticks, and the scene's tick
			// is bracketed by the canvas's beginTick and endTick.
			appCtx_.getAccelerometerHelper().tick();
			appCtx_.getCanvas().beginTick();
			s.tick();
			appCtx_.getCanvas().endTick();
		} // if
		
		base.Update(gameTime);
    }

    /// <summary>
    /// このメソッドは、ゲームが自分自身を描画するときに呼び出されます。
    /// </summary>
    /// <param name="gameTime">このメソッドが呼ばれた時点でのゲームの状態を含む時間情報。</param>
    protected override void Draw(GameTime gameTime)
    {
		// Renders through a local copy of currentScene, bracketed by the canvas's beginRender and
		// endRender.
		var s = currentScene;
		if ( s != null )
		{ 
			appCtx_.getCanvas().beginRender();
			s.render();
			appCtx_.getCanvas().endRender();
		} // if
		
        base.Draw(gameTime);
    }

	/**
	 * 指定のシーンを開始する
	 * 
	 * @param scene 開始するシーン
	 */
	public void startScene(JTScene scene) {
		// Becomes the scene that Update ticks and Draw renders from the next frame on.
		currentScene = scene;

		// Change screen and frame rate by new scene.
		TargetElapsedTime = TimeSpan.FromTicks((long)(scene.getTickIntervalMillisFloat() * 10000f));
		graphics.PreferredBackBufferWidth = scene.getCanvasWidth();
		graphics.PreferredBackBufferHeight = scene.getCanvasHeight();
		// Applies the scene's canvas size as the back buffer size.
		graphics.ApplyChanges();

		// Filter parameters follow the scene's tick interval, so each scene change resets them.
		appCtx_.getAccelerometerHelper().setParam( scene.getTickIntervalMillisFloat(),
				acceleromterType, getAccelerometerLPF() );
	} // startScene()


	//-------------------------------------------------------------------//
	// システム提供画像の読み込み
	void loadSysTextures() {
		loadSysImage(SYSIMAGE_TITLE, "title");
		loadSysImage(SYSIMAGE_AM_DEFAULT_BANNER_PORTRAIT, "announce_banner_default_p");
		loadSysImage(SYSIMAGE_AM_DEFAULT_BANNER_LANDSCAPE, "announce_banner_default_l");
		loadSysImage(SYSIMAGE_BANNER1, "banner1");
	} // loadSysTextures()

	/// <summary>
	/// 指定の画像リソースを読み込む
	/// </summary>
	/// <param name="idx">リソース種別ID</param>
	/// <param name="fname">画像リソースファイル名</param>
	public void loadImage(int idx, String fname) {
		textures_[idx] = Content.Load<Texture2D>(fname);
	} // loadImage()


	//-------------------------------------------------------------------//
	// システム提供画像の読み込み
	void loadSysImage(int idx, String fname) {
		// System indices are offset by SYSIMAGE_BASE: SYSIMAGE_BANNER1 (0x10000003) is stored in
		// slot 3.
		sysTextures_[idx - SYSIMAGE_BASE] = Content.Load<Texture2D>(fname);
	} // loadSysImage()
		

	/// <summary>
	/// 指定の画像の角を透明色に変換する(本プラットフォームでは処理なし)
	/// </summary>
	/// <param name="p">変換対象のロード済み画像のリソースインデクス</param>
	public void cutEdgeImage(int p) {
	} // cutEdgeImage()

	/// <summary>
	/// 効果音リソースを読み込む
	/// </summary>
	/// <param name="idx">リソース定義ID</param>
	/// <param name="fname">音声リソースファイル名</param>
	public void loadSound(int idx, String fname) {
		sounds_[idx] = Content.Load<SoundEffect>(fname);
	} // loadSound()

	public void setSoundVolume(int idx, int v) {
	} // setSoundVolume()

	//-------------------------------------------------------------------//
	/**
	 * 音楽リソースを読み込む(本プラットフォームでは処理なし)
	 * 
	 * @param idx リソース定義ID
	 * @param fname 音声リソースファイル名
	 */
	public void loadMusic(int idx, String fname) {
	} // loadMusic()

	/** 音楽効果の音量を再設定する */
	public void setMusicVolume(int idx, int v) {
	} // setMusicVolume()


	/**
	 * 指定の画像のインデクス番号の画像を得る
	 */
	public Texture2D getTexture(int idx) {
		// Indices at or above SYSIMAGE_BASE select system images, and lower ones select app images
		// loaded through loadImage.
		if ( idx >= SYSIMAGE_BASE ) {
			return sysTextures_[ idx - SYSIMAGE_BASE ];
		} // if
		return textures_[idx];
	} // getTexture()

	public SoundEffect getSound(int idx) {
		return sounds_[idx];
	} // getSound()



	/**
	 * 加速度センサの中立位置情報を得る
	 * 
	 * @return 中立位置情報
	 */
	internal float getAccelerometerNeutralH() {
		return 0f;
	} 

	/**
	 * 加速度センサの値を次ティックへ反映する度合い(ローパスフィルタ係数)を得る
	 * 
	 * @return ローパスフィルタ係数
	 */
	internal float getAccelerometerLPF() {
		// Passed to the accelerometer helper as the filter coefficient in startScene.
		return -10f;
	} 

	public SpriteFont getFont1() {
		return font1_;
	} // fetFont1()

	/**
	 * 永続的データ保管の読み込み
	 */
	public void loadSettings() {
		var iss = IsolatedStorageSettings.ApplicationSettings;

		// A missing version reads as 0; the other fields keep their current values as defaults
		// when their keys are absent.
		loadedAppBaseVersion = getSetting(iss, KEY_APPBASE_VERSION, 0);
		soundEnabled = getSetting(iss, KEY_soundEnabled, soundEnabled);
		latestScoreValue = getSetting(iss, KEY_latestScoreValue, latestScoreValue);
		latestScoreLevelId = getSetting(iss, KEY_latestScoreLevelId, latestScoreLevelId);
		latestScoreTime = getSetting(iss, KEY_latestScoreTime, latestScoreTime);
		latestScoreHash = getSetting(iss, KEY_latestScoreHash, (uint) 0);
		// A missing or mismatched hash discards the saved level and score, leaving their time and
		// hash as loaded.
		if (!isLatestScoreValid()) {
			appCtx_.logD("invalid latest score");
			latestScoreLevelId = 0;
			latestScoreValue = 0;
		} // if
		// If ARID is absent, arid_ stays null, and Initialize then generates a new one.
		arid_ = getSetting(iss, KEY_arid, arid_);
		currentLevelId = getSetting(iss, KEY_currentLevelId, currentLevelId);
	} // loadSettings()

	/** 永続的データ保管(Preference)に保存する */
	public void saveSettings() {
		// Writes every persisted field, not just the one that changed; the values only reach
		// storage when Save() is called at the end.
		var iss = IsolatedStorageSettings.ApplicationSettings;

			// IsolatedStorageSettingsに保持する
			putSetting(iss, KEY_APPBASE_VERSION, APPBASE_VERSION);
			putSetting(iss, KEY_soundEnabled, soundEnabled); 
			putSetting(iss, KEY_latestScoreValue, latestScoreValue);
			putSetting(iss, KEY_latestScoreLevelId, latestScoreLevelId);
			putSetting(iss, KEY_latestScoreTime, latestScoreTime);
			putSetting(iss, KEY_latestScoreHash, latestScoreHash);
			putSetting(iss, KEY_arid, arid_);
			putSetting(iss, KEY_currentLevelId, currentLevelId); 
			iss.Save();
	} // saveSettings()

	/** 例外情報をOutputLogに記述 */
	public void logD(Exception ex) {
		appCtx_.logD(ex.ToString());
	} // logD()

	/** アプリデータ格納処理 */
	public void putSetting(IDictionary<String, Object> dict, String key, Object obj) {
		dict[key] = obj;
	} // putSetting()

	/** T型情報の取得 */
	public T getSetting<T>(IDictionary<String, Object> dict, String key, T defaultValue) {
		// Returns defaultValue when the key is missing, the stored value is null or of another
		// type, or the lookup throws; exceptions are logged through appCtx_, so this must not run
		// before Initialize creates it.
		try {
			object ret = dict.ContainsKey(key) ? dict[key] : null;
			if (ret != null && ret is T) {
				return (T) ret;
			} // if
			return defaultValue;
		}
		catch (Exception e) {
			logD(e);
			return defaultValue;
		}
	}

	/// <summary>
	/// GameOver時に呼び出される。得点を保存し、GameOverへの画面移行を行う
	/// </summary>
	/// <param name="levelId">得点を取得したレベルのレベルID</param>
	/// <param name="score">レベルで取得したゲーム固有の評価対象となる値</param>
	internal void onGameOver(int levelId, int score) {
		// The hash covers exactly these three fields, so they must be set before it is computed
		// and then saved with it before the screen changes.
		latestScoreLevelId = levelId;
		latestScoreValue = score;
		latestScoreTime = JTAppUtil.getSecondsAfter1970(DateTime.UtcNow);
		latestScoreHash = getScoreHash(latestScoreLevelId, latestScoreValue, latestScoreTime);
		saveSettings();
		startGameOver();
	} // onGameOver()

	/// <summary>
	/// タイトル画面への遷移処理
	/// </summary>
	public virtual void startTitle()
	{
		// アプリケーション実行中はスリープ状態に落ちないようにする設定を解除する
		PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Enabled;
	} // startTitle()

	/// <summary>
	/// GameOver画面への表示
	/// </summary>
	public virtual void startGameOver()
	{
	} // startGameOver()

	/// <summary>
	/// Tools画面への遷移処理
	/// </summary>
	public virtual void startTools()
	{
	} // startTools()

	/** PauseSceneを表示すべきタイミングで呼ばれる。
	 * 実際にPauseSceneを開始し表示するかはオーバーライド側で制御する。 */
	public virtual void startPauseScene() {
	} // startPauseScene()

	/** シーンがタイトルかどうかを得る */
	public bool isTitleScene() {
		return currentScene is TitleSceneBase;
	} // isTitleScene()

	/** シーンがポーズかどうかを得る */
	public bool isPauseScene() {
		return currentScene is PauseSceneBase;
	} // isPauseScene()

	/** 
	 * 本ゲームのWEBサイトに移動する.
	 * 
	 * @param target 遷移先種別。
	 */
	public void webJump(int target) {
		webJump(target, 0);
	} // webJump

	/** この機種を判定する文字列を生成する。 */
	String getTerminalNameString() {
		try {
			// Joins the OS version, device name and firmware version, for example "Os7.10.8107
			// NAME V...", and cuts the result to 64 characters; any exception yields "none".
			String ret = "" +
				"Os" + Environment.OSVersion.Version + " " +
				getDeviceExtendedProperty<String>("DeviceName", "") +
				" Vi" + getDeviceExtendedProperty<String>("DeviceFirmwareVersion", "");
			if (ret.Length > 64) {
				ret = ret.Substring(0, 64);
			} // if

			return ret;
		}
		catch (Exception e) {
			return "none";
		} // try catch
	} // getTerminalNameString()

	/// <summary> URLのオープン </summary>
	public void openUrl(String urlbase, String param) {
		// Browser launch failures are swallowed, so callers get no sign that the page did not
		// open.
		try {
			appCtx_.logD("url: " + urlbase + " param:" + param);
			string url = urlbase;
			// With a null param the URL opens with no query string.
			if (param != null) {
				url += "?" + param;
			} // if
			appCtx_.logD("url(escaped): " + url);

			WebBrowserTask task = new WebBrowserTask();
			task.URL = url;
			task.Show();
		}
		catch (Exception e) {
			// URLのオープンに失敗した場合は無視する
		} // try catch
	} // openUrl()

	/** レベルIDからWEB用値に変換する */
	private int getWebLevelId(int levelId) {
		// Level 0 means no level and passes through unchanged, as does an id unknown to the level
		// manager.
		if (levelId == 0) {
			return levelId;
		} // if

		var levelInfo = appCtx_.getLevelManager().getLevelInfo(levelId);
		if (levelInfo == null) {
			return levelId;
		} // if
		return levelInfo.getWebLevelId();
	} // getWebLevelId()

	/// <summary> WEBサーバへ状態遷移リクエストを送信するURLを生成して開く </summary>
	public void webJump(int target, int levelId) {
		// From here levelId holds the web value, and 0 leaves the level out of both the signature
		// and the query.
		levelId = getWebLevelId(levelId);

		String v = appVersionString;
		String ar = JTAppUtil.bytesToHexString(arid_);
		String ht = JTAppUtil.bytesToHexString(htid_);
		long dt = JTAppUtil.getSecondsAfter1970(DateTime.UtcNow);

		// シグネチャ(ha)計算
		String x = "" + appGameId + "," + v + ",ht" + ht + ",ar" + ar + "," + dt + "," + appWebSecretKey + "," + target;
		if (levelId != 0) {
			x += "," + levelId;
		} // if
		x += ",tt" + TERMINAL_TYPE_WINPHONE;

		// The CRC32 goes into the query as ha, while appWebSecretKey itself never does.
		long ha = JTAppUtil.calcCrc32(x);

		// URLを組み立て
		String url = "" + appWebUrl + "cmd/jump";
		String param = "gid=" + appGameId +
			"&v=" + JTAppUtil.urlencode(v) +
			"&htid=" + JTAppUtil.urlencode(ht) +
			"&arid=" + JTAppUtil.urlencode(ar) +
			"&dt=" + dt +
			"&tgt=" + target +
			"&ha=" + ha + 
			"&tt=" + TERMINAL_TYPE_WINPHONE +
			"&tn=" + JTAppUtil.urlencode(getTerminalNameString());
		if (levelId != 0) {
			param += "&lid=" + levelId;
		} // if
		param += "&fv=" + APPBASE_VERSION;
		openUrl(url, param);
	} // webJump()

	//-----------------------------------------------------------------------//

	/** 
	 * 指定の得点をスコア提出リクエストとして送信するURLを生成して開く 
	 *		
	 * レベル番号、得点情報、ARID、HTID、日付情報、アプリケーション署名鍵から
	 * シグネチャを作成し、URL引数に乗せてスコアを提出する
	 *		
	 * @param score 得点情報
	 * @param dt 日付情報
	 * @param levelId レベルID
	 */
	public void webSubmitScore(int score, long dt, int levelId) {
		levelId = getWebLevelId(levelId);

		String v = appVersionString;
		String ar = JTAppUtil.bytesToHexString(arid_);
		String ht = JTAppUtil.bytesToHexString(htid_);

		// シグネチャ(ha)計算
		String x = "" + appGameId + "," + v + "," + levelId + ",ht" + ht + ",ar" + ar + "," + dt + "," + appWebSecretKey + "," + score;
		x += ",tt" + TERMINAL_TYPE_WINPHONE;
		long ha = JTAppUtil.calcCrc32(x);

		// URLを組み立て
		String url = "" + appWebUrl + "cmd/postSc";
		String param =
			"gid=" + appGameId +
			"&v=" + JTAppUtil.urlencode(v) +
			"&lid=" + levelId +
			"&htid=" + JTAppUtil.urlencode(ht) +
			"&arid=" + JTAppUtil.urlencode(ar) +
			"&dt=" + dt +
			"&sc=" + score +
			"&ha=" + ha +
			"&tt=" + TERMINAL_TYPE_WINPHONE + 
			"&tn=" + JTAppUtil.urlencode(getTerminalNameString());
		param += "&fv=" + APPBASE_VERSION;
		openUrl(url, param);
	} // webSubmitScore()


	private uint getScoreHash(int levelId, int score, long time) {
		// Ties the saved score to the app key, so changing any of the level, score or time in
		// storage without recomputing this value makes isLatestScoreValid fail.
		return JTAppUtil.calcCrc32(appWebSecretKey+ "," + levelId + "," + score + "," + time);
	} // getScoreHash()

	/**
	 * 得点情報が正当性があるか確認する.
	 * 
	 * @return 前回得点が記録されていて、かつハッシュが一致する場合 true
	 */
	public bool isLatestScoreValid() {
		// Level 0 marks that no score has been recorded, so it fails regardless of the hash.
		if (latestScoreLevelId == 0) {
			return false;
		} // if
		if (latestScoreHash != getScoreHash(latestScoreLevelId, latestScoreValue, latestScoreTime)) {
			return false;
		} // if
		return true;
	} // isLatestScoreValid()


	/**
	 * 前回記録した得点が正当な場合、ネットへ提出する。
	 */
	internal void submitLatestScore() {
		if (!isLatestScoreValid()) {
			return;
		} // if

		// Submits the stored time, not the current one, so the signature matches what was recorded
		// at game over.
		webSubmitScore(latestScoreValue, latestScoreTime, latestScoreLevelId);
	} // submitLatestScore()

} // AppCoreBase {..}
} // end of namespace
