/*
 * A one-button swing game. A swing oscillates, and a press launches the rider, who must land on a
 * bar that moves sideways. A landing adds points and moves on to the next round; a fall costs a
 * life, and losing the last one enters ST_GAMEOVER. Physics use a logical space 240 wide in which
 * y grows downward, drawn at x*2 and y*zoomY. Each 10 ms tick runs tickGameMain through the base
 * state machine. Round transitions wait for the current message to expire and then re-enter
 * ST_GAMEMAIN, which calls initGameMain again. DT is 10*12/1000 = 0.12, and SWING_R is 72° in
 * radians.
 */
using System;
using JTCore;
using JTAppBase;
using JTApp;

namespace JTApp
{
    public class MyGameScene : GameSceneBase
    {
        //頻度制御用定数
        public const int TICK_INTERVAL = 10;//1フレーム＝Tミリ秒

        //移動速度調整用定数
        public const float DT = TICK_INTERVAL * 12 / 1000.0f;

        //ブランコ振り角上限
        private static float SWING_R = (float)(72 * Math.PI / 180);

        //実効画面ズーム用定数
        public const float zoomX = 2;
        /// <summary>
        /// Maps logical y to canvas pixels; for example, a bar at y 180 is drawn at 240. It also
        /// scales the horizontal reach of the launch point.
        /// </summary>
        public const float zoomY = 4.0f / 3;

        //バー幅(画素数)
        public const int IMAGE_BAR_W = 134;

        //人の半幅(画素数)
        public const int JIKI_HW = 10;

        //前景モード
        public const int JM_SWING = 0;
        /// <summary>
        /// JM_SWING waits for a press and JM_JUMP flies. JM_SUCCESS and JM_MISS wait until their
        /// message expires and then restart the state.
        /// </summary>
        public const int JM_JUMP = 1;
        public const int JM_SUCCESS = 2;
        public const int JM_MISS = 3;

        //現在のレベル (画面に表示しているゲームレベル)
        public int st = 1;

        //残機数表示用ラベル
        protected JTTextLabel leftLabel;

        //前景モード
        public int jm;

        //ブランコ振り位相
        public float jp;

        //ブランコ角度（ラジアン）
        public float jr;

        //位相増加方向
        public int jvp;

        //角速度
        public float jv;

        //人の位置
        public float jx;
        /// <summary>
        /// jy grows downward: a jump starts with jvy -15 and gains 0.48 each tick.
        /// </summary>
        public float jy;

        //人の速度
        public float jvx;
        public float jvy;

        //台の半幅
        public int dai_hw;

        //台の位置
        public float dai_x;

        //台の移動速度
        public float dai_v;

        /// <summary>
        /// The landing height, 150 plus GameLogicUtil.random(60), set once per round.
        /// </summary>
        public float dai_y;

        //台の移動方向
        public int dai_vx;

        //着地・落下したときのシーンカウンタ
        public int endAt;

        //前回のボタン押下状態
        private bool prevTouch_;

        //残機数
        private ScIntHolder leftHolder_ = new ScIntHolder();

        //残機数ラベル表示更新フラグ
        protected bool leftLabelUpdated_ = true;

        /// <summary>
        /// ゲームを開始しメソッド。
        /// </summary>
        public MyGameScene(JTAppContext ctx)
            : base(ctx)
        {
            // Labels are created before initScene, because initScene starts the first round and
            // its "ROUND" message would be dropped while msgLabel_ is still null. A delay of 1500
            // ms becomes 150 frames.
            initScoreLabel(24, MyConstant.COLOR_WHITE, MyConstant.COLOR_BLACK, 2);
            initLeftLabel(24, MyConstant.COLOR_WHITE, MyConstant.COLOR_BLACK, 2);
            initMessageLabel(28, MyConstant.COLOR_YELLOW, MyConstant.COLOR_BLACK, 2);
            initGameOverLabel(1500);
            initScene();
        }

        /**
         * ティックメソッド。
         * ゲームを進行したりする。
         */
        public override void tick()
        {
            // Both the frame counter and the state logic advance here.
            tickStateHolder();
        }

        /**
         * 描画メソッド。
         */
        public override void render()
        {
            // The body is drawn first because it clears the canvas; the labels then draw on top of
            // it.
            renderGameBody();
            renderScoreLabel(12, 12);
            // Right-aligned, so the text ends 12 px from the 480-px right edge.
            renderLeftLabel(468, 12);
            renderMessageLabel(getCanvasHeight() / 2);
            // The base method draws only in ST_GAMEOVER.
            renderGameOverLabel(180);
        }

        public override float getTickIntervalMillisFloat()
        {
            // 10 ms per frame, used for every millisecond-to-frame conversion in the base class.
            return TICK_INTERVAL;
        }

        /**
         * 残機数を設定しメソッド。
         */
        public virtual void setLeft(int left)
        {
            leftHolder_.setValue(left);
            // The life label rebuilds its text on the next render.
            leftLabelUpdated_ = true;
        }

        /**
        	 * 残機数を返しメソッド。
        	 */
        public virtual int getLeft()
        {
            return leftHolder_.getValue();
        }

        /**
         * 残機数ラベルを初期化しメソッド。
         */
        protected void initLeftLabel(int fontSize, int color, int shadowColor, int shadowOffset)
        {
            leftLabel = getAppContext().createTextLabel(getCanvas());
            // Right-aligned, 256 wide and 32 high; a shadow is added only for a nonzero offset.
            leftLabel.setTextStyle(color, fontSize, JTTextLabel.ALIGN_RIGHT, 256, 32);
            if (shadowOffset != 0)
            {
                leftLabel.setShadowStyle(shadowColor, shadowOffset, shadowOffset);
            }
        }

        /**
         * 残機数ラベルを表示しメソッド。
         */
        protected void renderLeftLabel(int x, int y)
        {
            // The same caching as the score label: "Life: n" is rebuilt only after setLeft.
            if (leftLabelUpdated_)
            {
                JTStringBuilder sb = leftLabel.getStringBuilder(true);
                sb.append("Life: ");
                JTAppUtil.append(sb, getLeft());
                leftLabel.setText(sb);
                leftLabelUpdated_ = false;
            }

            leftLabel.draw(x, y, 1, 0);
        }

        protected override void initState(int state)
        {
            switch (state)
            {
                // Only ST_GAMEMAIN has setup; ST_GAMEOVER starts with nothing to initialise.
                case MyGameScene.ST_GAMEMAIN:
                    initGameMain();
                    break;
            }
        }

        protected override void initScene()
        {
            base.initScene();

            // Three lives are set before the first round, so the first miss leaves 2.
            setLeft(3);

            JTAppContext ctx = getAppContext();
            ctx.setPauseMenuButtonPos(MyConstant.PAUSE_MENU_BUTTTON_HW, -MyConstant.PAUSE_MENU_BUTTTON_HH);

            // The first round starts at scene count 0, so the first tick sees state count 1.
            changeState(MyGameScene.ST_GAMEMAIN);
        }

        /** プレイ中ゲーム画面の初期処理し手続き。
         */
        protected virtual void initGameMain()
        {
            // "ROUND n" shows for 140 frames, which is 1.4 s.
            showMessageLabel(new JTStringBuilder().append("ROUND ").append(st).jtToString(), 140);

            jm = JM_SWING;//前景モード
            // The swing starts at one end (phase 1, angle SWING_R) moving toward the other. jv is
            // recomputed every tick.
            jp = 1;//p: ブランコ振り位相
            jr = SWING_R;//jr: ブランコ角度（ラジアン）
            jvp = -1;//jvp: 位相増加方向
            //jv: 角速度
            jx = 0;//x,y: 人の位置
            jy = 0;
            jvx = 0;//vx,vy: 人の速度
            jvy = 0;
            endAt = 0;

            // The half-width is 5 plus GameLogicUtil.zenkin(80, 5, st).
            dai_hw = 5 + GameLogicUtil.zenkin(80, 5, st);//hw: 台の半幅
            // dai_x is dai_hw plus GameLogicUtil.random(240 - 2*dai_hw), the same span that
            // tickGameMain clamps the bar to.
            dai_x = GameLogicUtil.random(240 - dai_hw * 2) + dai_hw;//x,y: 台の位置
            dai_y = 150 + GameLogicUtil.random(60);
            // Picks the starting direction at random: +1 or -1.
            dai_vx = GameLogicUtil.random(2) != 0 ? 1 : -1;//vx: 台の移動方向
            // Speed grows with the round: 3.3 in round 1 and 4.5 in round 5. Moved by dai_v*DT,
            // that is about 0.4 logical units per tick in round 1.
            dai_v = (10 + st) * 0.3f;//v: 台の移動速度
        }

        /** プレイ中ゲーム画面動作し手続き。
         */
        protected override void tickGameMain()
        {
            //////////////////移動////////////////////////////////

            //ブランコ速度を算出
            jv = (10 + (float)JTMath.random()) * (10 + st) * 0.001f;

            //ブランコ振り位相を更新
            jp += jvp * jv * DT;

            //位相が左右端に達したら、位相増加方向を反転
            if (jp > 1)//p < -1 のときと分けて記述し、pが-1へ向かっているときに反転処理しない理由
            {
                // Overshoot is reflected, not clipped. For example, jp 1.03 becomes 0.97 and the
                // direction is set to -1 outright.
                jp = 2 - jp;
                jvp = -1;
            }
            if (jp < -1)//p > 1 のときと分けて記述し、pが1へ向かっているときに反転処理しない理由
            {
                // For example, jp -1.02 becomes -0.98 and the direction becomes +1.
                jp = -2 - jp;
                // With jp back in [-1, 1], jr = sign(jp)·(1−(1−|jp|)²)·SWING_R. jp 1 gives 72°, jp
                // 0.5 gives 0.75·72° = 54° and jp 0 gives 0, so the swing moves fastest near the
                // bottom.
                jvp = +1;
            }

            //ブランコ振り角を算出
            jr = (jp < 0 ? -1 : +1) * (1 - (1 - JTMath.abs(jp)) * (1 - JTMath.abs(jp))) * SWING_R;

            //台の移動
            float prev = dai_x;

            //台位置を更新
            dai_x += dai_vx * dai_v * DT;

            //台位置が左右端に達したら、速度を反転
            if (dai_x < dai_hw)
            {
                // The bar is clamped to [dai_hw, 240 − dai_hw] and bounces. With dai_hw 20 it
                // travels between 20 and 220.
                dai_x = dai_hw;
                dai_vx = +1;
            }
            if (dai_x > 240 - dai_hw)
            {
                dai_x = 240 - dai_hw;
                dai_vx = -1;
            }

            //周期処理
            //着地後に人が移動する
            if (jm == JM_SUCCESS)
            {
                // prev was taken before the bar moved, so the landed rider moves by the same step
                // and stays on the bar.
                jx += dai_x - prev;

                //合格メッセージが消えたら、次のレベルへ
                if (getMessageLabelExpires() == getSceneCount())
                {
                    // This fires on the frame the 240-frame CLEAR message expires. changeState
                    // re-enters ST_GAMEMAIN, so initGameMain resets everything for the next st.
                    ++st;
                    changeState(MyGameScene.ST_GAMEMAIN);

                }
            }
            if (jm == JM_MISS)
            {
                //×メッセージが消えたら、もう一度同じレベルをやる
                if (getMessageLabelExpires() == getSceneCount())
                {
                    // The life was already taken at the miss, so 0 here means the last life was
                    // used. The same round repeats if lives remain; otherwise ST_GAMEOVER hands
                    // scoring to tickGameOverLabel after 150 frames.
                    if (getLeft() > 0)
                    {
                        changeState(MyGameScene.ST_GAMEMAIN);
                    }
                    else
                    {
                        changeState(MyGameScene.ST_GAMEOVER);
                    }
                }
            }

            /////////////////////////////////////////////////////////

            //ジャンプ開始
            JTTouchInfo ti1 = getCanvas().getTouchInfo();
            // The button counts as down for a touch or for KEY_BUTTON1.
            bool btn = ti1.isDown() || GameLogicUtil.keyIsDown(getAppContext().getKeyHelper().getKeyState(), MyConstant.KEY_BUTTON1);
            // A jump starts only on a new press. prevTouch_ holds the previous tick's button, so
            // holding it down does not launch again.
            if (jm == JM_SWING && !prevTouch_)
            {
                if (btn)
                {
                    //ジャンプ開始位置と初速度を算出
                    float cos = (float)JTMath.cos(jr);
                    // The launch point is 120 + 80·sin(jr) across and 120·cos(jr) down, (120, 120)
                    // at the bottom. The horizontal speed scales with (cos(jr) − cos(SWING_R) +
                    // 0.1), so it is largest at the bottom and only 0.1 of that factor at either
                    // end. The sign follows the swing direction.
                    jx = 120 + (float)JTMath.sin(jr) * 120 * zoomY / 2;
                    jy = cos * 120;
                    jvx = jvp * jv * (cos - (float)JTMath.cos(SWING_R) + 0.1f) * 40;
                    jvy = -15;

                    // The mode is set after the launch values have been computed from the current
                    // swing angle.
                    jm = JM_JUMP;
                    getSoundHelper().playSE(MyResource.SOUND_JUMP);
                }
            }

            //前景モードがジャンプ中だったら、
            if (jm == JM_JUMP)
            {
                //とぶ
                jx += jvx * DT;
                // The previous height is kept so landing can be detected as a crossing of dai_y.
                // Gravity adds 0.48 per tick, so the upward −15 turns over after about 31 ticks.
                float prevY = jy;
                jy += jvy * DT;
                jvy += 0.48f;

                //判定前に前景モードを切り替えると前景モードがジャンプ中のまま残ってしまうので、判定後に切り替える

                //着地判定
                if (prevY < dai_y && jy >= dai_y)
                {
                    //台の中央からどれくらいわき上がずれた位置に着地したか計算する
                    float dist = JTMath.abs(dai_x - jx);

                    //足が着地しているか判定する
                    if (dist <= dai_hw + JIKI_HW)
                    {
                        // A landing counts only on the tick jy crosses dai_y while falling, and
                        // only if |dai_x − jx| ≤ dai_hw + 10. With dai_hw 20, that is within 30
                        // units. jy is snapped to the bar.
                        jy = dai_y;//足が台にめり込まない位置に補正する

                        jm = JM_SUCCESS;
                        endAt = getSceneCount();
                        // The distance is truncated to an int before GameLogicUtil.zenkin, and 100
                        // is added to the result.
                        int pts = 100 + GameLogicUtil.zenkin(1000, 20, (int)dist);
                        addScore(pts);
                        getSoundHelper().playSE(MyResource.SOUND_CLEAR);
                        // The message lasts 240 frames; its expiry is what advances the round.
                        showMessageLabel(new JTStringBuilder().append("CLEAR! +").append(pts).append(" pts.").jtToString(), 240);
                    }
                }
                else if (jy > 300)
                {
                    //着地に失敗したら、残機数が減る
                    setLeft(getLeft() - 1);

                    // A miss is taken once jy passes 300, below the lowest bar height, on any tick
                    // that is not a crossing. The life is taken first, so the message shows 120
                    // frames on the last life and 240 otherwise.
                    jm = JM_MISS;
                    endAt = getSceneCount();
                    getSoundHelper().playSE(MyResource.SOUND_FALL);
                    showMessageLabel(new JTString("MISS"), getLeft() == 0 ? 120 : 240);
                }
            }

            /////////////////////////////////////////////////////////

            //デバッグ用関数
            if (getAppContext().isDebugMode())
            {
                //スキップ機能用ボタン（デバッグ時のみ）を押したら、
                JTTouchInfo ti2 = getCanvas().getTouchInfo();
                // In debug mode only, a new press with x > 400 and y < 80 skips to the next round.
                if (!prevTouch_ && ti2.isDown() && ti2.getX() > 400 && ti2.getY() < 80)
                {
                    //強制的に次レベルへ
                    ++st;

                    changeState(MyGameScene.ST_GAMEMAIN);
                }
            }

            if (getStateCount() == 1)
            {
                // Plays on the first tick of every entry to ST_GAMEMAIN, including retries and new
                // rounds.
                getSoundHelper().playSE(MyResource.SOUND_GO);
            }

            // Stored last, so the checks on the next tick compare against this tick's button.
            prevTouch_ = btn;
        }

        /**
         * ゲーム本体のイメージ全体を描画します。
         */
        private void renderGameBody()
        {
            int red = 0x00;
            int green = 0x62;
            int blue = 0x19;

            int opa = 0;
            switch (jm)
            {
                case JM_MISS:
                    // opa rises by 4 per frame from endAt and reaches 255 after 64 frames. On a
                    // miss, red rises toward 255 while green and blue fade. At opa 128, green
                    // becomes 0x62·127/255 with integer division. In other modes opa stays 0 and
                    // the base colour is used.
                    opa = JTMath.min((getSceneCount() - endAt) * 4, 255);
                    red = (255 * opa / 255 + red * (255 - opa) / 255);
                    green = (green * (255 - opa) / 255);
                    blue = (blue * (255 - opa) / 255);
                    break;
                case JM_SUCCESS:
                    opa = JTMath.min((getSceneCount() - endAt) * 4, 255);
                    // On success, all three components fade toward black.
                    red = (red * (255 - opa) / 255);
                    green = (green * (255 - opa) / 255);
                    blue = (blue * (255 - opa) / 255);
                    break;
            }

            //背景塗りつぶし
            clearCanvas(JTCanvas.toARGB(0xff, red, green, blue));

            // The swing rotates by jr about the canvas top centre, using the occupied image only
            // while swinging. The bar is stretched by (dai_hw·4)/134: with dai_hw 20, its 134-px
            // image is drawn at 80 px.
            JTCanvas canv = getCanvas();

            //描画

            //ブランコ
            canv.drawRotatedImage(jm == JM_SWING ? MyResource.IMAGE_BURANKO1 : MyResource.IMAGE_BURANKO0, 240.0f, 0.0f, 0.5f, 0.0f, 1.0f, 1.0f, jr);

            //人
            if (jm == JM_JUMP || jm == JM_SUCCESS)
            {
                // The rider is drawn only while flying or landed, at logical position times (2,
                // zoomY).
                canv.drawImage(MyResource.IMAGE_HITO2, jx * 2, jy * zoomY, 0.5f, 1.0f);
            }

            //ヘルプ画像
            canv.drawImage(MyResource.IMAGE_HELP_MSG, 480 - 8, 320 - 6, 1.0f, 1.0f);

            //バー
            canv.drawScaledImage(MyResource.IMAGE_BAR, dai_x * 2, dai_y * zoomY - 3, 0.5f, 0.0f, (dai_hw * 2 * 2) / (float)IMAGE_BAR_W, 1.0f);
        }

    }
}
