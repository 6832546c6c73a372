/*
 * Game-specific constants layered on JTAppConstant: canvas layout and accelerometer codes, a
 * no-damage switch and the level type.
 */
using JTCore;
using JTAppBase;


namespace JTApp
{
	
	public class MyConstant : JTAppConstant
	{
		public const int CANVAS_LAYOUT_STATIC = 0;
		
		public const int ACCELEROMETER_TYPE = 0;
		
		// damage
		public const bool NO_DAMAGE = false;
		
		// level type
		public const int LEVEL_NORMAL = 1;
	}
}
