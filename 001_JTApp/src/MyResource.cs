/*
 * Index constants for images and sounds, used by the loader and by drawing and sound calls.
 * Indices run from 0 to count−1, and IMAGES_NUM and SOUNDS_NUM must match the number of constants
 * and loads.
 */
using JTCore;
using JTAppBase;

namespace JTApp
{
    public class MyResource : JTObject
    {
        //イメージのインデックスとマッピング
        public const int IMAGE_GAME_OVER = 0;
        public const int IMAGE_BURANKO0 = 1;
        public const int IMAGE_BURANKO1 = 2;
        public const int IMAGE_HITO2 = 3;
        public const int IMAGE_BAR = 4;
        public const int IMAGE_HELP_MSG = 5;

        //イメージ枚数
        public const int IMAGES_NUM = 6;

        //サウンドのインデックスとマッピング
        public const int SOUND_FALL = 0;
        public const int SOUND_GO = 1;
        public const int SOUND_CLEAR = 2;
        public const int SOUND_JUMP = 3;

        //サウンド個数
        public const int SOUNDS_NUM = 4;

        //音楽個数
        public const int MUSICS_NUM = 0;
    }
}
