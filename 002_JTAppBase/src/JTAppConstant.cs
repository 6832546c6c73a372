/*
 * Shared compile-time constants: platform ids with the one selected for this build, ARGB colors
 * packed into signed ints, key bit indices, canvas layout codes and feature switches. Scenes
 * compare appCore.canvasLayout with the layout codes, and the key indices are the bit positions
 * GameLogicUtil.keyIsDown tests.
 */
using JTCore;

namespace JTAppBase
{
    public class JTAppConstant: JTObject
    {
        public const int PLATFORM_UNKNOWN = 0;
        public const int PLATFORM_IPHONE = 1;
        public const int PLATFORM_ANDROID = 2;
        public const int PLATFORM_MAC = 3;
        public const int PLATFORM_IPAD = 4;
        public const int PLATFORM_WINPHONE = 5;
        public const int PLATFORM_PC_FLASH = 6;
        public const int PLATFORM_PC_JS = 7;
        public const int PLATFORMS_NUM = 8;
        /// <summary>
        /// Equal to PLATFORM_WINPHONE, which matches FEATURE_WINPHONE being the only platform flag
        /// set to true.
        /// </summary>
        public const int CURRENT_PLATFORM = 5;

        /// <summary>
        /// Alpha sits in the top byte, so opaque colors are negative as ints: -16777216 is
        /// 0xFF000000 and -1 is 0xFFFFFFFF.
        /// </summary>
        public const int COLOR_BLACK = -16777216;
        public const int COLOR_BLUE = -16776961;
        public const int COLOR_RED = -65536;
        public const int COLOR_MAGENTA = -65281;
        public const int COLOR_GREEN = -16711936;
        public const int COLOR_CYAN = -16711681;
        public const int COLOR_YELLOW = -256;
        public const int COLOR_WHITE = -1;
        public const int PAUSE_MENU_BUTTTON_HW = 27;
        public const int PAUSE_MENU_BUTTTON_HH = 25;
        /// <summary>
        /// These are bit positions in a key state word, not masks: KEY_RIGHT is tested with 1
        /// &lt;&lt; 3 = 8.
        /// </summary>
        public const int KEY_UP = 0;
        public const int KEY_DOWN = 1;
        public const int KEY_LEFT = 2;
        public const int KEY_RIGHT = 3;
        public const int KEY_BUTTON1 = 4;
        public const int KEY_BUTTON2 = 5;
        public const int KEY_BUTTON3 = 6;
        public const int KEY_BUTTON4 = 7;
        /// <summary>
        /// Scenes only check for PORTRAIT and use an else branch otherwise, so UNKNOWN (-1) gets
        /// the landscape layout there.
        /// </summary>
        public const int CANVAS_LAYOUT_UNKNOWN = -1;
        public const int CANVAS_LAYOUT_PORTRAIT = 0;
        public const int CANVAS_LAYOUT_LANDSCAPE = 1;
        public const bool FEATURE_IPHONE = false;
        public const bool FEATURE_ANDROID = false;
        public const bool FEATURE_MAC = false;
        public const bool FEATURE_IPAD = false;
        public const bool FEATURE_WINPHONE = true;
        public const bool FEATURE_PC_FLASH = false;
        public const bool FEATURE_PC_JS = false;
        public const bool FEATURE_IOS = false;
        public const bool FEATURE_MOUSE = false;
        public const bool FEATURE_TOUCH = true;
        public const bool FEATURE_POINTING = true;
        public const bool FEATURE_ACCELEROMETER = true;
        public const bool FEATURE_PAUSE_MENU_BUTTTON = false;
    }

}
