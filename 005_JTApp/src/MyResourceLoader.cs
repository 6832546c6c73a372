/*
 * Loads each image and sound under its MyResource index by asset name; only the background is also
 * passed to cutEdgeImage. MyAppCore.LoadContent calls this after the base content is loaded.
 */
using JTCore;
using JTAppBase;

namespace JTApp
{
	public class MyResourceLoader
	{
		public static void loadResources( MyAppCore owner )
		{
			owner.loadImage( MyResource.IMAGE_GAME_OVER, "gameover" );
			owner.loadImage( MyResource.IMAGE_PAPI, "papi" );
			owner.loadImage( MyResource.IMAGE_BACKGROUND, "haikei" );
			owner.cutEdgeImage( MyResource.IMAGE_BACKGROUND );
			owner.loadImage( MyResource.IMAGE_BAR_L, "bar_l" );
			owner.loadImage( MyResource.IMAGE_BAR_R, "bar_r" );
			owner.loadImage( MyResource.IMAGE_BAR_LE, "bar_le" );
			owner.loadImage( MyResource.IMAGE_BAR_RE, "bar_re" );
			
			owner.loadSound( MyResource.SOUND_FALL, "fall2" );
			owner.loadSound( MyResource.SOUND_JUMP, "jump2" );
			owner.loadSound( MyResource.SOUND_GO, "go" );
			owner.loadSound( MyResource.SOUND_HIT, "hit1" );
		}
	}
}
