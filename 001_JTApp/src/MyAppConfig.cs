using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    /// 表示名やサーバーに送信する内容などを個別設定する場所。
    /// </summary>
    public class MyAppConfig
    {
        /// <summary>
        /// バージョン画面のアプリのバージョンを指定してください。
        /// </summary>
        public const string appVersionString = "1.0";

        /// <summary>
        /// バージョン画面のコピーライトを指定してください。
        /// </summary>
        public const string appCopyrightString = "Copyright (c) Torrilia";

        /// <summary>
        /// 本アプリのゲームIDがサーバーに登録されているものが一致しているか、必ず確認してください。
        /// </summary>
        public const int appGameId = 0;

        /// <summary>
        /// 本アプリの秘密コード（このコードは一般に公開しないでください）がサーバーに登録されているものが一致しているか、必ず確認してください。
        /// </summary>
        public const string appWebSecretKey = "YOUR_WEB_SECRET_KEY";

        /// <summary>
        /// サーバーに登録する、本アプリケーションの名前を指定してください。
        /// </summary>
        public const string appDescName = "ActionSwing";

        /// <summary>
        /// ゲームのキャンバスの背景色を指定してください。
        /// </summary>
        public const uint colorBackground = 0xff006219;
    }
}
