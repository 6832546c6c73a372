/*
 * Provides the base for play screens: a frame counter, a small integer state machine, a score, a
 * timed message label and a delayed game-over sequence. Each tick goes through tickStateHolder,
 * which advances the counter and dispatches through tickState to tickGameMain or
 * tickGameOverLabel. changeState closes the old state with disposeState, records the counter so
 * getStateCount restarts from zero, and then calls initState. Labels exist only after their init
 * method runs, so a subclass calls initScoreLabel, initMessageLabel and initGameOverLabel before
 * any render call or changeState. Expiry times and delays are kept in frames and turned into
 * milliseconds with the subclass's tick interval.
 */
using JTCore;
using JTAppBase;
using JTApp;

namespace JTApp
{
    /// <summary>
    /// ゲーム画面用の基底クラス。
    /// </summary>
    public abstract class GameSceneBase : JTScene
    {
        //ゲーム状態
        public const int ST_UNDEFINED = -1;
        /// <summary>
        /// tickState handles only ST_GAMEMAIN and ST_GAMEOVER; ST_APP has no case here, so ticking
        /// in that state only advances the counter.
        /// </summary>
        public const int ST_GAMEMAIN = 0;
        public const int ST_GAMEOVER = 1;
        public const int ST_APP = 2;

        //キャンバスの幅・高さ
        public const int CANVAS_WIDTH = 480;
        /// <summary>
        /// getCanvasWidth and getCanvasHeight return this logical size, and the message label and
        /// the game-over image are centred on half the width.
        /// </summary>
        public const int CANVAS_HEIGHT = 320;

        //キャンバス
        private JTCanvas canvas_;

        //レベルID
        private int levelId_;

        //ゲーム状態
        private int state_ = ST_UNDEFINED;

        //シーンカウンタ
        private int sceneCount_ = 0;

        //ゲーム状態変更時のシーンカウンタ
        private int stateChangedAt_ = 0;

        //スコア
        private ScIntHolder scoreHolder_ = new ScIntHolder(0);

        //スコアラベル
        private JTTextLabel scoreLabel_;

        //スコアラベル表示更新フラグ
        private bool scoreLabelUpdated_ = true;

        //メッセージラベル消去期限
        private int msgLabelShowsUntil_ = 0;

        //メッセージラベル
        private JTTextLabel msgLabel_;

        //ゲームオーバーラベルまでの時間
        private int gameOverLabelDelay_;

        public GameSceneBase(JTAppContext ctx)
            : base(ctx)
        {
            // The context must already hold level info, because its id is read straight away.
            canvas_ = getAppContext().getCanvas();
            levelId_ = ctx.getLevelInfo().getLevelId();
        }

        public JTCanvas getCanvas()
        {
            return canvas_;
        }

        public int getLevelId()
        {
            return levelId_;
        }

        public JTSoundHelper getSoundHelper()
        {
            return getAppContext().getSoundHelper();
        }

        /**
         * 現在のゲーム状態を返しメソッド。
         */
        public int getState()
        {
            return state_;
        }

        /**
         * 累積フレーム数を返しメソッド。
         */
        public int getSceneCount()
        {
            return sceneCount_;
        }

        /**
         * ゲーム状態に移ってからの経過フレーム数を返しメソッド。
         */
        public int getStateCount()
        {
            // The first tick after a change sees 1, because changeState records the counter and
            // the next tickStateHolder increments it before dispatching.
            return sceneCount_ - stateChangedAt_;
        }

        /**
         * ゲーム状態を起動しメソッド。
         * 旧状態から新状態に切り替える。
         */
        public virtual void changeState(int newState)
        {
            // Dispose and init run only for defined states, so changeState(ST_UNDEFINED) tears
            // down without starting anything. Passing the current state again still runs dispose
            // and then init, which restarts that state.
            if (state_ != ST_UNDEFINED)
            {
                disposeState(state_);
            }
            state_ = newState;
            // The change point is recorded before initState, so code in initState reads
            // getStateCount() as 0.
            stateChangedAt_ = sceneCount_;
            if (state_ != ST_UNDEFINED)
            {
                initState(state_);
            }
        }

        protected void tickStateHolder()
        {
            // The counter advances before the state logic runs, so tick code always sees the frame
            // it is on.
            ++sceneCount_;
            tickState(state_);
        }

        protected virtual void initState(int state)
        {
        }

        protected virtual void disposeState(int state)
        {
        }

        protected virtual void tickState(int state)
        {
            // States without a case do nothing per frame.
            switch (state)
            {
                case ST_GAMEMAIN:
                    tickGameMain();
                    break;
                case ST_GAMEOVER:
                    tickGameOverLabel();
                    break;
            }
        }

        /**
         * スコアを返しメソッド。
         */
        public int getScore()
        {
            return scoreHolder_.getValue();
        }

        /**
         * スコアを加算しメソッド。
         */
        public void addScore(int dsc)
        {
            // The flag makes renderScoreLabel rebuild the text on its next call. A negative dsc
            // lowers the score.
            scoreHolder_.setValue(scoreHolder_.getValue() + dsc);
            scoreLabelUpdated_ = true;
        }

        /**
         * スコアラベルを初期化しメソッド。
         */
        protected void initScoreLabel(int fontSize, int color, int shadowColor, int shadowOffset)
        {
            scoreLabel_ = getAppContext().createTextLabel(getCanvas());
            // The label is 256 wide and 32 high and left-aligned. A shadow is added only for a
            // nonzero offset, which is used for both x and y.
            scoreLabel_.setTextStyle(color, fontSize, JTTextLabel.ALIGN_LEFT, 256, 32);
            if (shadowOffset != 0)
            {
                scoreLabel_.setShadowStyle(shadowColor, shadowOffset, shadowOffset);
            }
        }

        /**
         * スコアラベルを表示しメソッド。
         */
        protected void renderScoreLabel(int x, int y)
        {
            // The text is rebuilt only after a change, so no string is built on most frames. The
            // flag starts true, so the first render builds "Score: 0".
            if (scoreLabelUpdated_)
            {
                JTStringBuilder sb = scoreLabel_.getStringBuilder(true);
                sb.append("Score: ");
                JTAppUtil.append(sb, getScore());
                scoreLabel_.setText(sb);
                scoreLabelUpdated_ = false;
            }

            scoreLabel_.draw(x, y, 0, 0);
        }

        /**
         *スコアラベルを返しメソッド。
         */
        public JTTextLabel getScoreLabel()
        {
            return scoreLabel_;
        }

        /**
         * メッセージラベルを初期化しメソッド。
         */
        protected void initMessageLabel(int fontSize, int color, int shadowColor, int shadowOffset)
        {
            // Resetting the expiry keeps the new label hidden until showMessageLabel sets a
            // deadline.
            msgLabelShowsUntil_ = 0;
            msgLabel_ = getAppContext().createTextLabel(getCanvas());
            msgLabel_.setTextStyle(color, fontSize, JTTextLabel.ALIGN_CENTER, getCanvasWidth(), 32);
            if (shadowOffset != 0)
            {
                msgLabel_.setShadowStyle(shadowColor, shadowOffset, shadowOffset);
            }
        }

        /**
         * メッセージラベルを表示しメソッド。
         */
        protected void renderMessageLabel(float y)
        {
            // The label is drawn while the expiry is strictly ahead of the counter. Showing with
            // count 140 at frame 100 sets the expiry to 240, so it is drawn on frames 100 to 239.
            if (msgLabelShowsUntil_ > getSceneCount())
            {
                msgLabel_.draw(getCanvasWidth() / 2, y, 0.5f, 0.5f);
            }
        }

        /**
         * メッセージラベルの文字列を設定しメソッド。
         */
        public void showMessageLabel(JTString s, int count)
        {
            // Null or empty text, or a call made before initMessageLabel, returns without changing
            // the current deadline.
            if (s == null || s.length() == 0 || msgLabel_ == null)
            {
                return;
            }

            msgLabel_.setText(s);
            // The deadline is measured from the current frame, in frames and not milliseconds.
            msgLabelShowsUntil_ = getSceneCount() + count;
        }

        /**
         * メッセージラベルを返しメソッド。
         */
        public JTTextLabel getMessageLabel()
        {
            return msgLabel_;
        }

        /**
         * メッセージラベルの表示期限を返しメソッド。
         */
        public int getMessageLabelExpires()
        {
            // Comparing this with getSceneCount() for equality finds the single frame on which the
            // message ends.
            return msgLabelShowsUntil_;
        }

        /**
         * ゲームオーバーラベルを初期化しメソッド。
         */
        protected virtual void initGameOverLabel(int delayMs)
        {
            // Converts milliseconds to whole frames through the subclass's tick interval, with a
            // minimum of 1. For example, 1500 ms at 10 ms per frame gives 150 frames.
            gameOverLabelDelay_ = JTMath.max(1, (int)(delayMs / getTickIntervalMillisFloat()));
        }

        /**
         * ゲームオーバーラベルを処理しメソッド。
         */
        protected virtual void tickGameOverLabel()
        {
            // Equality makes gameOver fire once, on exactly the frame where the state count
            // reaches the delay, for example the 150th tick in ST_GAMEOVER.
            if (getStateCount() == gameOverLabelDelay_)
            {
                getAppContext().gameOver(getScore());
            }
        }

        /**
         * ゲームオーバーラベルを表示しメソッド。
         */
        protected virtual  void renderGameOverLabel(int y)
        {
            if (getState() == ST_GAMEOVER)
            {
                // The vertical offset passes y, delay/20 and the state count, capped at delay/2,
                // to GameLogicUtil.fzenkin. With a delay of 150 the cap is 75 frames, and after
                // that the offset stops changing.
                getCanvas().drawImage(MyResource.IMAGE_GAME_OVER, getCanvasWidth() / 2, y - GameLogicUtil.fzenkin(y, gameOverLabelDelay_/20.0f, JTMath.min(gameOverLabelDelay_/2.0f, getStateCount())), 0.5f, 0.5f);
            }
        }

        /**
         * サブクラスの固有初期処理をするためにオーバーライドしてください。
         */
        protected virtual void initScene()
        {
            // Subclasses that override this call base first to keep single-touch input.
            getCanvas().setUseMultiTouch(false);
        }

        /**
         * キャンバスの論理的な幅を返しメソッド。
         */
        public override int getCanvasWidth()
        {
            return CANVAS_WIDTH;
        }

        /**
         * キャンバスの論理的な高さを返しメソッド。
         */
        public override int getCanvasHeight()
        {
            return CANVAS_HEIGHT;
        }

        /**
         * キャンバスをクリアしメソッド。
         */
        public void clearCanvas(int bgColor)
        {
            getCanvas().clearCanvas(bgColor);
        }

        /**
         * シーンが開始されてからの経過時間を返しメソッド。
         * 単位：1/1000秒
         */
        public virtual float getSceneCountMillis()
        {
            // Frames times the tick interval; for example, 250 frames at 10 ms gives 2500 ms.
            return getSceneCount() * getTickIntervalMillisFloat();
        }

        /**
         * 現在の状態になってからの経過時間を返しメソッド。
         * 単位：1/1000秒
         */
        public virtual float getStateCountMillis()
        {
            return getStateCount() * getTickIntervalMillisFloat();
        }

        /**
         * サブクラスは必ず本メソッドをオーバーライドし、ゲームのメイン処理をしてください。
         */
        protected abstract void tickGameMain();
    }
}
