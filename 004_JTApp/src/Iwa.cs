/*
 * Runs one rock from a reusable pool. init places it left of the screen with a random bounce, tick
 * moves it right and bounces it, and render draws it on the slope. A landing near the cat during
 * ST_GAMEMAIN stops the cat and ends the game. Past x 450 the rock disposes itself, which frees it
 * for getIdleTask.
 */
namespace JTApp {
	using JTCore;
	using JTAppBase;

	/// <summary>
	/// パピマウンテン ねこの "岩" を処理するクラス.
	/// </summary>
	public class Iwa : TaskBase {

		public MyGameScene	owner_;
        public float x,y, vx,vyi,vy,vvy, r;

		public Iwa(MyGameScene owner)
		{
			owner_ = owner;
		}

		/// <summary>
		/// 使用する直前に呼ばれる.
		/// </summary>
		public override void init()
		{
			base.init();
			
			// The start point spreads further left as owner_.jx grows, with the extra span capped
			// at 300.
			x = -40 - GameLogicUtil.getFloatRandom() * JTMath.min(40+owner_.jx/10, 300);
			y = 0;
			vx = (GameLogicUtil.getFloatRandom() + 2) * 1.5f;
			// vyi keeps the launch speed, so every bounce restarts with the same upward speed.
			vyi = vy = 5 + (GameLogicUtil.getFloatRandom()*0.3f + 0.9f) * GameLogicUtil.fzenkin(15,14000,owner_.jx);
			vvy = -3;
			r = GameLogicUtil.random(360);
		}

		public override void tick()
		{
			base.tick();

			// Adding the cat's speed jvx makes rocks approach faster while the cat climbs.
			x += (vx + owner_.jvx) * MyGameScene.DT;
            r += vx*2 * MyGameScene.DT;
            if(r>360) r-=360;
			y += vy * MyGameScene.DT;

            // A landing counts only while falling, so the upward launch from y 0 is not taken as
            // one.
            if( y<=0.1f && vy<0 )
            {
				// 着地
				y = 0;
				vy = vyi;
                // A landing within 32 units of JX is a hit.
                if(owner_.getState() == MyGameScene.ST_GAMEMAIN && JTMath.abs(x-MyGameScene.JX)<=32 )
                {
					// ここに落ちた! ねこの上司に通知.
					owner_.jvx=0;	// スピード 0.
					owner_.getSoundHelper().playSound(MyResource.SOUND_FALL);
					owner_.changeState(MyGameScene.ST_GAMEOVER);
                }
				else if(x>-40) 	owner_.getSoundHelper().playSound(MyResource.SOUND_DON);
            }
            else
            {
                vy += vvy * MyGameScene.DT;
            }

            // 画面外に出たので回収.
            if (x > 360 + 90)	dispose();
		}

		public override void render()
		{
			base.render();

			JTCanvas c = owner_.getCanvas();

			// 座標をcanvasの座標に変換
			float cx = MyGameScene.convX(x);
			float cy = MyGameScene.convY(205 - y*1.5f - (360-x)*MyGameScene.SAKA_GRAD);

			if(owner_.lowProfile)	c.drawImage(MyResource.IMAGE_PAPI,
			                                  cx, cy, 0.5f,0.5f);
			else	c.drawRotatedImage(MyResource.IMAGE_PAPI, cx, cy, 0.5f,0.5f
			                           , 1,1, (float)(-JTMath.PI/180 * (-180+r)));
		}
	}
}
