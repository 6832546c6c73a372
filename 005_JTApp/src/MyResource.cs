/*
 * Index constants for images and sounds. IMAGES_NUM and SOUNDS_NUM sit one past the last index and
 * are the counts MyAppCore reports to the framework.
 */
using JTCore;

namespace JTApp
{
	public class MyResource : JTObject
	{
		public const int IMAGE_GAME_OVER = 0;
		public const int IMAGE_PAPI = 1;
		public const int IMAGE_BACKGROUND = 2;
		public const int IMAGE_BAR_L = 3;
		public const int IMAGE_BAR_R = 4;
		public const int IMAGE_BAR_LE = 5;
		public const int IMAGE_BAR_RE = 6;
		public const int IMAGES_NUM = 7;
		
		public const int SOUND_FALL = 0;
		public const int SOUND_JUMP = 1;
		public const int SOUND_GO = 2;
		public const int SOUND_HIT = 3;
		public const int SOUNDS_NUM = 4;
		
		public const int MUSICS_NUM = 0;

	}
}
