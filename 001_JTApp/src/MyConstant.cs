using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    /// 拡張定数定義クラスです。
    /// JTAppConstant のフィールドをオーバーライドしたり、定数を追加したりしてください。
    /// </summary>
    public class MyConstant : JTAppConstant
    {
        /// <summary>
        /// 画面レイアウトの種類を変更するには、この定数を修正してください。
        /// </summary>
        public const int CANVAS_LAYOUT_STATIC = 1;

        /// <summary>
        /// 加速度センサーの種類。
        /// </summary>
        public const int ACCELEROMETER_TYPE = 0;

        /// <summary>
        /// ダメージを受けないモードかどうか。
        /// </summary>
        public const bool NO_DAMAGE = false;

        //レベル
        public const int LEVEL_NORMAL = 1;

        /// <summary>
        /// このメソッドを書き換える必要はありません。
        /// </summary>
        public MyConstant()
            : base()
        {
        }
    }
}
