/*
 * Builds the game-over screen: a score label filled once from appCore.latestScoreValue, a column
 * of three text buttons, and banner image buttons whose placement depends on the canvas layout.
 * tick runs the inherited button loop, and clicks arrive in onButtonClicked. That handler turns
 * them into appCore calls that leave the screen, submit the score or open a web target. render
 * clears to black, draws both labels over the 320-pixel button column and then the buttons.
 */
using JTCore;

namespace JTAppBase
{
    public class GameOverSceneBase : PlatformSceneBase
    {
        private const int BUTTON_SUBMIT_SCORE = 1;
        private const int BUTTON_RESTART = 2;
        private const int BUTTON_BACK_TO_TITLE = 3;
        private const int BUTTON_MORE_GAMES = 4;

        private JTTextLabel labelScore;
        private JTTextLabel labelCurScore;

        public GameOverSceneBase(JTAppContext ctx)
            : base(ctx)
        {
            JTCanvas c = this.getCanvas();

            //////// 
            //  
            //  [Score: xxx pts.]
            //  [Current Score...]
            //   ______________
            //  |____ADVIMG____|
            // 
            //   ______________
            //  |__SUBMIT SCORE|
            //   ______________
            //  |___RESTART ___|
            //   ______________
            //  |___TO TITLE___|
            // 
            //  

            this.labelScore = new JTTextLabel(c);
            this.labelScore.setTextStyle(JTAppConstant.COLOR_YELLOW, 24f, JTTextLabel.ALIGN_CENTER, 256f, 32f);
            // The score text is built once here, so a later change to latestScoreValue does not
            // show until a new scene is made.
            this.labelScore.setText(new JTString(this.getScore().ToString() + " pts."));
            this.labelCurScore = new JTTextLabel(c);
            this.labelCurScore.setTextStyle(JTAppConstant.COLOR_WHITE, 18f, JTTextLabel.ALIGN_CENTER, 256f, 32f);
            this.labelCurScore.setText(new JTString("- Current Score -"));
            int buttonWidth = 320;
            int fontSize = 22;
            // Integer arithmetic: 22*6/5 gives 26, and after the reset below, 18*6/5 gives 21.
            int fontSizeVertical = fontSize * 6 / 5;
            // This top banner and the one added further down share the BUTTON_MORE_GAMES tag, so a
            // click on either opens the same web target.
            this.addButton(new JTButton(this, BUTTON_MORE_GAMES, 0f, 0f, buttonWidth, 64f).withImage(AppCoreBase.SYSIMAGE_BANNER1));
            int yButtonTop;
            int buttonHeight = 60;
            // Trace: portrait starts at 140, which puts submit at 140, restart at 210, title at
            // 270 and the lower banner at 340. Landscape starts at 135, giving 135, 205 and 265.
            if (getAppContext().appCore.canvasLayout == JTAppConstant.CANVAS_LAYOUT_PORTRAIT)
            {
                yButtonTop = 140;
            }
            else
            {
                yButtonTop = 135;
            }
            {
                // Buttons are inset 40 pixels into the 320-wide column, giving a width of 240.
                // Each step down adds the button height plus a 10-pixel gap.
                this.addButton(new JTButton(this, BUTTON_SUBMIT_SCORE, 40f, yButtonTop, buttonWidth - 80, buttonHeight).withText(fontSize, fontSizeVertical, new JTString("Submit This Score!")));
                yButtonTop += buttonHeight + 10;
            }
            buttonHeight = 50;
            fontSize = 18;
            fontSizeVertical = fontSize * 6 / 5;
            {
                this.addButton(new JTButton(this, BUTTON_RESTART, 40f, yButtonTop, buttonWidth - 80, buttonHeight).withText(fontSize, fontSizeVertical, new JTString("Discard Score & Restart")));
                yButtonTop += buttonHeight + 10;
            }
            {
                this.addButton(new JTButton(this, BUTTON_BACK_TO_TITLE, 40f, yButtonTop, buttonWidth - 80, buttonHeight).withText(fontSize, fontSizeVertical, new JTString("Back to Title Menu")));
                yButtonTop += buttonHeight + 20;
            }
            buttonHeight = 140;

            // In portrait the second banner goes under the buttons at full column width. In
            // landscape it fills the area right of the column, from x=320 to the canvas edge, over
            // the full canvas height.
            if (getAppContext().appCore.canvasLayout == JTAppConstant.CANVAS_LAYOUT_PORTRAIT)
            {
                addButton(new JTButton(this, BUTTON_MORE_GAMES, 0f, yButtonTop, buttonWidth, 140f).withImage(AppCoreBase.SYSIMAGE_AM_DEFAULT_BANNER_PORTRAIT));
            }
            else
            {
                addButton(new JTButton(this, BUTTON_MORE_GAMES, buttonWidth, 0f, getCanvasWidth() - buttonWidth, getCanvasHeight()).withImage(AppCoreBase.SYSIMAGE_AM_DEFAULT_BANNER_LANDSCAPE));
            }
        }

        public override void tick()
        {
            this.tickComponents();
        }
        public override void render()
        {
            JTCanvas cnv = this.getCanvas();
            cnv.clearCanvas(JTAppConstant.COLOR_BLACK);
            int buttonWidth = 320;
            // x = 160 is the middle of the 320-pixel column the buttons use, so the labels sit
            // over that column.
            this.labelCurScore.draw(buttonWidth / 2, 74f, 0.5f, 0f);
            this.labelScore.draw(buttonWidth / 2, 100f, 0.5f, 0f);
            this.renderComponents();
        }

        public int getScore()
        {
            return this.getAppContext().appCore.latestScoreValue;
        }
        /// <summary>
        /// The four own tags return right after their appCore call, and any other tag falls through
        /// to the base handler.
        /// </summary>
        public override void onButtonClicked(int btn)
        {
            AppCoreBase appCore = this.getAppContext().appCore;
            switch (btn)
            {
                case BUTTON_BACK_TO_TITLE:
                    appCore.startTitle();
                    return;
                case BUTTON_RESTART:
                    appCore.startGame();
                    return;
                case BUTTON_SUBMIT_SCORE:
                    appCore.submitLatestScore();
                    return;
                case BUTTON_MORE_GAMES:
                    appCore.webJump(AppCoreBase.WebTarget_OtherGames_FromGameOver);
                    return;
                default:
                    break;
            }
            base.onButtonClicked(btn);
        }
    }

}
