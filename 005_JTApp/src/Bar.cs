/*
 * Models one moving platform. Each tick it drifts by a jittered fraction of vx and wraps across a
 * 260-unit world. It carries the jumper while the jumper stands on this bar, and lands the jumper
 * when it crosses the bar top from above. It reads and writes the owning MyGameScene's public
 * jumper fields directly, so the scene must set ojy before ticking the bars.
 */
using JTCore;
using JTAppBase;


namespace JTApp
{
	public class Bar : TaskBase
	{
		public float x;
		public float y;
		public float vx;
		public float hw;
		
		private MyGameScene owner_;
		
		public int index;
		public Bar(MyGameScene owner, int i)
		{
			owner_ = owner;
			index = i;
		}
		
		public override void init()
		{
			base.init();
		}
		
		public override void tick()
		{
			base.tick();
			// The step is vx times (0.95 plus a tenth of the random value) times 0.1; vx 7 with a
			// random value of 0.5 moves exactly 0.7 units.
			float rvx = vx * (0.95f+(float)JTMath.random() * 0.1f) * 0.1f;
			x += rvx;
			
			// move with jet
			if( owner_.jm == 0 && owner_.jbi == index )
			{
				owner_.jx += rvx;
			}
			
			// LEFT RIGHT
			float wx = 260;
			// With hw 48 the bar wraps when x drops below -58 or rises above 202.
			if( x < -hw-10 )
			{
				x += wx;
			}
			if( x > 240-hw+10 )
			{
				x -= wx;
			}
			
			// hit check
			if( owner_.jm == 1 && owner_.ojy > y && owner_.jy <= y )
			{
				// The second range tests the jumper against the copy drawn 260 units to the right.
				if( x-hw-4 <= owner_.jx && owner_.jx <= x+hw+4 || x-hw-4+wx <= owner_.jx && owner_.jx <= x+hw+4+wx )
				{
					owner_.jy = y;
					owner_.jm = 0;
					owner_.jbi = index;
					owner_.getSoundHelper().playSound(MyResource.SOUND_HIT);
				}
			}
			
			if( y < owner_.scy-1 )
			{
				dispose();
			}
			
		}
		public override void render()
		{
			base.render();
			int screen_y = (int)(MyGameScene.conv_y((240-(y-owner_.scy))));
			int phw = (int)(MyGameScene.conv_x(hw));
			
			JTCanvas screen = owner_.getCanvas();
			float wx = 260;
			int imgHeight = screen.getImageHeight( MyResource.IMAGE_BAR_R );
			// Drawing at x and at x+260 keeps a wrapping bar visible on both sides.
			for( int i=0; i<2; i++ )
			{
				float x_ = x+i*wx;
				int screen_x = (int)(MyGameScene.conv_x(x_));
				if( screen_x-phw > MyGameScene.CANVAS_WIDTH )
				{
					return;
				}
				if( vx > 0 )
				{
					screen.drawPartialImage( MyResource.IMAGE_BAR_R, 0, 0, phw*2, imgHeight, screen_x-phw, screen_y, phw*2, imgHeight );
				}
				else
				{
					screen.drawPartialImage( MyResource.IMAGE_BAR_L, screen.getImageWidth(MyResource.IMAGE_BAR_L) - phw*2, 0, phw*2, imgHeight, screen_x-phw, screen_y, phw*2, imgHeight );
				}
					screen.drawImage( MyResource.IMAGE_BAR_LE, screen_x-phw, screen_y, 0, 0 );
					screen.drawImage( MyResource.IMAGE_BAR_RE, screen_x+phw, screen_y, 1, 0 );
			}

		}
	}
}
