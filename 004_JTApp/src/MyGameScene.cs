/*
 * Runs the climbing game: a cat at fixed x JX climbs a looping slope while pooled rocks bounce
 * toward it. Each tick, tickGameMain spawns rocks, eases the speed jvx from touch or key input,
 * advances the distance jx and raises the score. Every enabled rock is then ticked, even after
 * game over. Gameplay uses a 360 x 240 space, which convX and convY scale to the canvas.
 */
namespace JTApp
{
	using JTCore;
	using JTAppBase;

	public class MyGameScene : GameSceneBase {

		/// <summary>
		/// About 120 ticks per second. DT scales every per-tick velocity step.
		/// </summary>
		public const float	TICK_INTERVAL = 8.333333f;
		public const float DT = 0.1f;

		// JimenとJimen2の長さ 
		public const int	LSCREEN_W = 360;

		public const int	JIMEN_H = 150;
		public const int	JIMEN_Y0 = 90;
		public const int	JX = 300;
		public const float SAKA_GRAD = 0.41666666f;

		public int nxt = 20;
		public int IWA_NUM = 6;

		public float jvx,jx;
		public bool lowProfile = false;

		public JTArrayList<TaskBase> iwas = new JTArrayList<TaskBase>();

		/// <summary>
		/// Creates a new instance of MyGameScene.
		/// </summary>
		public MyGameScene(JTAppContext ctx)
			: base(ctx)	{
			// The labels and the game-over delay are set up before initScene, which enters
			// ST_GAMEMAIN and fills the pool with IWA_NUM rocks.
			initScoreLabel(24, MyConstant.COLOR_WHITE, MyConstant.COLOR_BLACK, 2);
			initMessageLabel(24, MyConstant.COLOR_YELLOW, MyConstant.COLOR_BLACK, 2);
			initGameOverLabel(2000);
			initScene();
		}

		#region GameSceneBase members

		public override void tick() {
			tickStateHolder();

			TaskBase.tickAll(iwas);
		}

		public override void render() {
			renderGameBody();
			renderScoreLabel(12, 12);
			renderMessageLabel(getCanvasHeight() / 2);
			renderGameOverLabel(200); 
		}

		public override float getTickIntervalMillisFloat() {
			return TICK_INTERVAL;
		}

		protected override void initScene() {
			base.initScene();

			JTAppContext ctx = getAppContext();
			ctx.setPauseMenuButtonPos(-MyConstant.PAUSE_MENU_BUTTTON_HW, MyConstant.PAUSE_MENU_BUTTTON_HH);

			changeState (ST_GAMEMAIN);

			for (int i = 0;  i < IWA_NUM;  i++)	iwas.add (new Iwa (this));
		}
		protected override void tickGameMain ()
		{
			// (int)(DT*100) is 10, so the start sound plays once, on scene tick 10.
			if (getSceneCount() == (int)(DT*100)) 	getSoundHelper().playSound(MyResource.SOUND_GO);
			nxt--;
			if (nxt <= 0) {
				// When all rocks are active, getIdleTask returns null and this spawn is skipped,
				// but nxt is still reset.
				Iwa	i = (Iwa)TaskBase.getIdleTask(iwas);
                if(i!=null)	i.init ();
                nxt = (int)((20 + GameLogicUtil.fzenkin(25,2000,jx))/DT);
			}

			// input: touch or key.
			JTTouchInfo tinfo = getCanvas().getTouchInfo();
			int keyPushedOnce = getAppContext().getKeyHelper().getKeyState();
			bool isHard = tinfo.isDown() || GameLogicUtil.keyIsDown(keyPushedOnce, MyConstant.KEY_BUTTON1);
			// Holding input counts nxt down twice per tick, so rocks spawn faster while climbing.
			if(isHard)	nxt--;
			// jvx moves 5% of the gap toward 10 while input is held, or toward 0 when released;
			// from 0, the first held tick gives 0.5.
			jvx += ((isHard?10:0) - jvx)*0.5f * DT;
			jx += jvx * DT;

			// The score follows distance; for example, jx 150 gives 100. It is only ever raised.
			int sc = (int)(jx*0.67);
			if(getScore() < sc)	addScore(sc - getScore());
		}

		#endregion

		/// <summary>
		/// Change x-coordinate from 360 to 480
		/// </summary>
		public static float convX(float x)
		{ return  x*CANVAS_WIDTH / LSCREEN_W; }

		/// <summary>
		/// Change y-coordinate from 240 to 320
		/// </summary>
		public static float convY(float y)
		{ return  y*CANVAS_HEIGHT / 240; }

		/// <summary>
		/// ゲーム中の画面を表示する処理.
		/// </summary>
		private void renderGameBody() {
			clearCanvas(unchecked((int)0xff2060c0));
			
			/// canvas を取得
			JTCanvas c = getCanvas();

			// 地面
			float dx = jx / LSCREEN_W;
			// dx keeps the fraction of one ground length; for example, jx 540 gives 0.5, jimen_x
			// -180 and jimen_y 15. The second copy, one length right and JIMEN_H lower, closes the
			// loop.
			dx -= (int)dx;
			float jimen_x = -LSCREEN_W + LSCREEN_W * dx;
			float jimen_y = -60 + JIMEN_H * dx;
			// 地面描画
			c.drawImage( MyResource.IMAGE_JIMEN, convX(jimen_x), convY(jimen_y), 0,0 ); 
			c.drawImage( MyResource.IMAGE_JIMEN, convX(jimen_x+LSCREEN_W), 
			            convY(jimen_y+JIMEN_H) , 0,0 ); 

			// ねこ描画
			float climber_x = JX;
			float climber_y = JIMEN_Y0+climber_x*SAKA_GRAD+3;

			if(getState()==ST_GAMEOVER)
                c.drawRotatedImage(MyResource.IMAGE_CLIMBER5, convX(climber_x), convY(climber_y)-12, 0.5f,0.5f, 1,1,-0.4f);
			else if(jvx>1)
			{
                // Frames 1 to 4 cycle every 20 ticks, and odd frames are lifted 2 pixels.
                int i = jvx>1? getSceneCount()/20%4 : 0;
                c.drawImage( MyResource.IMAGE_CLIMBER1 + i, convX(climber_x), convY(climber_y)-i%2*2, 0.5f,1 );
			}
			else
				c.drawImage( MyResource.IMAGE_CLIMBER0, convX(climber_x), convY(climber_y), 0.5f,1 );

			TaskBase.renderAll( iwas );

			// 初回は説明。
			if(jx<100)	c.drawImage( MyResource.IMAGE_HELP, 10, 320-10, 0,1 ); 
		}
	}
}
