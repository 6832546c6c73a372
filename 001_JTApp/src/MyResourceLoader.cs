/*
 * Called from MyAppCore.LoadContent after base loading, it registers each image and sound index
 * with its asset name. Six images and four sounds are loaded, one per constant, in line with
 * MyResource.IMAGES_NUM and SOUNDS_NUM. A new asset needs a constant, a load line here and a
 * larger count.
 */
using JTCore;
using JTAppBase;

namespace JTApp
{
    /// <summary>
    /// 素材登録クラスです。
    /// </summary>
    public class MyResourceLoader
    {
        /// <summary>
        /// 画像とサウンドを登録します。
        /// </summary>
        /// <param name="owner"></param>
        public static void loadResources(MyAppCore owner)
        {
            owner.loadImage(MyResource.IMAGE_GAME_OVER, "gameover");//ゲームオーバーの文字列
            owner.loadImage(MyResource.IMAGE_BURANKO0, "buranko0");//ブランコ
            owner.loadImage(MyResource.IMAGE_BURANKO1, "buranko1");//ブランコ（人が乗っている状態）
            owner.loadImage(MyResource.IMAGE_HITO2, "hito2");//人（ジャンプの状態）
            owner.loadImage(MyResource.IMAGE_BAR, "bar");//バー
            owner.loadImage(MyResource.IMAGE_HELP_MSG, "help_msg");//ヘルプ画像

            //アプリケーションで使用している SE を登録する
            owner.loadSound(MyResource.SOUND_FALL, "fall2");
            owner.loadSound(MyResource.SOUND_GO, "go");
            owner.loadSound(MyResource.SOUND_CLEAR, "b2clear_22k");
            owner.loadSound(MyResource.SOUND_JUMP, "jump2");
        }
    }
}
