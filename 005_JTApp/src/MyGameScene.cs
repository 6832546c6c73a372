/*
 * Runs the game: a jumper at (jx, jy) hops between pooled moving bars in a 240-unit-wide world
 * while the camera height scy only rises. Each tick, tickGameMain reads a new press and moves the
 * airborne jumper and camera. It then spawns bars above the view, ticks the bars (which land and
 * carry the jumper), ends the game on a fall and scores the camera's rise. jm is 0 while standing
 * on bar jbi and 1 while airborne.
 */
using JTCore;
using JTAppBase;


namespace JTApp
{
	public class MyGameScene : GameSceneBase
	{
		public const int TICK_INTERVAL = 10;
		public const float DT = 0.1f;
		public const int JHW = 4;
		public const int JHW_E = 10;
		public const int BARS_NUM = 8;
		public const int HW_INIT = 48;
		
		
		public float jx = 120;
		public float jy = 100;
		public float jvx;
		public float jvy = 0;
		public float scy = 0;
		public float dscy = 0;
		public int jm = 0;
		public int jbi = 0;
		public float lby = 0;
		public float lvx = 0;
		private bool prevTouching = false;
		
		public float ojy;
		
		public float barImageHw;
		public JTArrayList<TaskBase> bars = new JTArrayList<TaskBase>();
		
		private bool showHelp = true;
		
		
		
		
		public MyGameScene( JTAppContext ctx ) : base(ctx)
		{
			initScoreLabel( 24, MyConstant.COLOR_WHITE, MyConstant.COLOR_BLACK, 2 );
			initMessageLabel( 24, MyConstant.COLOR_YELLOW, MyConstant.COLOR_BLACK, 2 );
			initGameOverLabel(1500);
			initScene();
		}
		
		
		public override void tick()
		{
			tickStateHolder();
		}
		
		public override void render()
		{
			renderGameBody();
			renderScoreLabel( 12, 12 );
			renderMessageLabel( getCanvasHeight() / 2 );
			renderGameOverLabel( 200 );
		}
		

		// FOR BODY
		public override float getTickIntervalMillisFloat()
		{
			return TICK_INTERVAL;
		}
		
		
		protected override void initScene()
		{
			base.initScene();
			for( int i=0; i<BARS_NUM; i++ )
			{
				bars.add(new Bar(this,i));
			}
			// Only bar 0 starts enabled, under the jumper, which stands on it because jbi is 0;
			// lby and lvx seed the spawner.
			Bar b = (Bar)(bars.get(0));
			b.init();
			b.x = jx;
			b.y = lby = jy;
			b.hw = HW_INIT;
			b.vx = lvx = 7;
			
			JTAppContext ac = getAppContext();
			ac.setPauseMenuButtonPos( -MyConstant.PAUSE_MENU_BUTTTON_HW, MyConstant.PAUSE_MENU_BUTTTON_HH );
			changeState(GameSceneBase.ST_GAMEMAIN);
		}
		
		
		protected override void tickGameMain()
		{
			int c = getStateCount();
			if( c == 20 )
			{
				getSoundHelper().playSound(MyResource.SOUND_GO);
			}
			
			// The state count is 1 on the first tick, so help appears on ticks 1, 201, 401 and so
			// on, for 120 ticks each, until the first jump.
			if( showHelp && c % 200 == 1 )
			{
				showMessageLabel( new JTStringBuilder().append(new JTString("Tap")).append(" to Jump").jtToString(), 120 );
			}
			
			float sy = scy;
			// Saved before the bars tick so Bar can detect the jumper crossing a bar top from
			// above.
			ojy = jy;
			
			bool touching = getCanvas().getTouchInfo().isDown() || GameLogicUtil.keyIsDown( getAppContext().getKeyHelper().getKeyState(), MyConstant.KEY_BUTTON1 );
			
			if( jm == 0 )
			{
				// can jump
				if( touching && ! prevTouching)
				{
					showHelp = false;
					jm = 1;
					jvy = 20;
					jvx = ((Bar)(bars.get(jbi))).vx * 0.5f;
					getSoundHelper().playSound(MyResource.SOUND_JUMP);
				}
			}
			// Updated every tick, so holding the button never starts a second jump.
			prevTouching = touching;
			if( jm == 1 )
			{
				jx += jvx * DT;
				// The camera only follows upward, keeping the jumper at most 150 units above the
				// view bottom, and uses jy from before this tick's move.
				if( jy - scy > (240-90) )
				{
					scy = jy - (240-90);
				}
				jy += jvy * DT;
				// From jvy 20, losing 0.3 per tick, the rise lasts about 67 ticks and gains about
				// 67 units.
				jvy -= 0.3f;
			}
			
			// LEFT RIGHT
			float wx = 260;
			if( jx < -10 )
			{
				jx += wx;
			}
			if( jx > 250 )
			{
				jx -= wx;
			}
			
			// NEW BAR
			float lif = 240;
			// Adds bars until the highest is 240 units above the camera, stopping early once all
			// BARS_NUM bars are in use.
			while( lby < scy+lif )
			{
				Bar b = (Bar)TaskBase.getIdleTask(bars);
				if( b != null )
				{
					b.init();
					b.x = GameLogicUtil.random( (int)lif );
					b.y = lby = lby + GameLogicUtil.random( 24 ) + 40;
					b.hw = 2+GameLogicUtil.zenkin( HW_INIT, 1000, (int)scy );
					int tries = 0;
					for( ;; )
					{
						if( getAppContext().isDebugMode() && tries >= 1 )
						{
							getAppContext().logD( new JTStringBuilder().append("retry").append(tries).append(" vx:").append(b.vx).append(",").append(lvx).jtToString() );
						}
						tries ++;
						// Each new bar moves opposite to the previous one. While the two speeds
						// nearly cancel, the speed is redrawn, up to 8 times, and the last draw is
						// kept.
						b.vx = ((lvx>0)?(-1):(1)) * (1+(float)JTMath.random()) * (4 + scy * 0.001f);
						if( ! (tries < 8 && JTMath.abs(lvx+b.vx) <= 1.5f) )
						{
							break;
						}
					}
					lvx = b.vx;
				}
				else
				{
					break;
				}
			}
			
			TaskBase.tickAll(bars);
			if( jy < scy-22 )
			{
				getSoundHelper().playSound(MyResource.SOUND_FALL);
				changeState(GameSceneBase.ST_GAMEOVER);
			}
			
			// SCORE
			dscy += scy-sy;
			int dsc = (int)dscy;
			if( dsc > 0 )
			{
				addScore(dsc);
				dscy -= dsc;
			}

		}
		
		
		public static int rconv_t( int t )
		{
			return (int)(t / DT);
		}
		public static int conv_t( int t )
		{
			return (int)(t * DT);
		}
		public static float conv_x( float x )
		{
			return x * MyGameScene.CANVAS_WIDTH / 240;
		}
		public static float conv_y( float y )
		{
			return y * MyGameScene.CANVAS_HEIGHT / 240;
		}
		
		
		private void renderGameBody()
		{
			JTCanvas screen = getCanvas();
			
				int hw = 160;
				int hh = 160;
				for( int ix=0; ix<CANVAS_WIDTH; ix+=hw )
				{
					for( int iy=(int)(((int)scy+1024*256*1024))%hh-hh; iy<CANVAS_HEIGHT; iy+=hh )
					{
						screen.drawImage( MyResource.IMAGE_BACKGROUND, ix, iy, 0, 0 );
					}
				}
			
			TaskBase.renderAll(bars);
			
			// JET
			float screen_x = conv_x(jx);
			// y is flipped: jy equal to scy draws at pixel 480, and jy equal to scy+240 draws at
			// pixel 0.
			float screen_y = conv_y((240-(jy-scy)));
			screen.drawImage( MyResource.IMAGE_PAPI, screen_x, screen_y, 0.5f, 0.8f );
		}
	}
}
