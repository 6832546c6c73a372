/*
 * Builds the tools menu: buttons for the high-score ranking, resubmitting the latest score,
 * toggling sound, an about box and returning to the title. Each click is handled through appCore.
 * The resubmit button appears only when appCore reports a valid latest score, and the buttons
 * below it move up to fill its place. In landscape the buttons form two columns, with the return
 * button spanning below both. The sound button gets its label from updateView, which runs at the
 * end of construction and again after each toggle.
 */
using JTCore;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace JTAppBase
{
    public class ToolsSceneBase : PlatformSceneBase
    {
        private const int BUTTON_BACK_TO_TITLE = 1;
        private const int BUTTON_SHOW_RANKING = 2;
        private const int BUTTON_RESUBMIT_SCORE = 3;
        private const int BUTTON_SOUND = 4;
        private const int BUTTON_ABOUT = 5;

        private JTButton soundButton;

        private JTCore.JTString aboutString;

        public ToolsSceneBase(JTAppContext ctx)
            : base(ctx)
        {
            int cW = getCanvasWidth();

            aboutString = new JTCore.JTString(getAppContext().appCore.appDescName
                    + "\nVersion " + getAppContext().appCore.appVersionString
                    + "\n" + getAppContext().appCore.appCopyrightString
                    + "\n\nSupport and privacy policy at:\nhttp://www.gamestudio.example/winphone/\n");

            if (getAppContext().appCore.canvasLayout == JTAppConstant.CANVAS_LAYOUT_PORTRAIT)
            {
                // Portrait stacks 50-high buttons 60 apart from y 4. An extra 10 pixels is left
                // before the return button.
                int y = 4;
                int h = 50;
                addButton(new JTButton(this, BUTTON_SHOW_RANKING, 20, y, cW-40, h).withText(20, 24, new JTCore.JTString("High Score Ranking")));
                y += h + 10;
                if (getAppContext().appCore.isLatestScoreValid())
                {
                    addButton(new JTButton(this, BUTTON_RESUBMIT_SCORE, 20, y, cW - 40, h).withText(20, 24, new JTCore.JTString("Resubmit Latest Score")));
                    y += h + 10;
                }
                soundButton = new JTButton(this, BUTTON_SOUND, 20, y, cW - 40, h).withText(20, 24, null);
                addButton(soundButton);
                y += h + 10;
                addButton(new JTButton(this, BUTTON_ABOUT, 20, y, cW - 40, h).withText(20, 24, new JTCore.JTString("About This App")));
                y += h + 10;
                y += 10;
                addButton(new JTButton(this, BUTTON_BACK_TO_TITLE, 20, y, cW-40, h).withText(20, 24, new JTCore.JTString("Back to Title Menu")));
            }
            else
            {
                // Despite its name, w is passed as the button height in both columns.
                int w = 50;
                int y1;
                int y2;
                {
                    int y = 4;
                    int x1 = 20;
                    // The left column runs from 20 to the middle plus 15, and the right column
                    // from the middle plus 25 to 20 before the edge, leaving a 10-pixel gap. With
                    // cW 800 the widths are 395 and 355.
                    int x2 = cW / 2 + 20 - 5;
                    addButton(new JTButton(this, BUTTON_SHOW_RANKING, x1, y, x2-x1, w).withText(20, 24, new JTCore.JTString("High Score Ranking")));
                    y += w + 10;
                    if (getAppContext().appCore.isLatestScoreValid())
                    {
                        addButton(new JTButton(this, BUTTON_RESUBMIT_SCORE, x1, y, x2 - x1, w).withText(20, 24, new JTCore.JTString("Resubmit Latest Score")));
                        y += w + 10;
                    }
                    // y1 and y2 hold the next free y of each column. The left is 64 or 124
                    // depending on the resubmit button, and the right is always 124.
                    y1 = y;
                }
                {
                    int y = 4, x1 = cW / 2 + 20 + 5, x2 = cW - 20;
                    soundButton = new JTButton(this, BUTTON_SOUND, x1, y, x2 - x1, w).withText(20, 24, null);
                    addButton(soundButton);
                    y += w + 10;
                    addButton(new JTButton(this, BUTTON_ABOUT, x1, y, x2 - x1, w).withText(20, 24, new JTCore.JTString("About This App")));
                    y += w + 10;
                    y2 = y;
                }
                    // The return button goes 10 below the lower column, which is y 134 in both
                    // cases.
                    int y0 = JTMath.max(y1, y2) + 10;
                    addButton(new JTButton(this, BUTTON_BACK_TO_TITLE, 20, y0, cW-40, w).withText(20, 24, new JTCore.JTString("Back to Title Menu")));
            }

            // Needed here because soundButton was created without text. It must run after either
            // branch has assigned soundButton.
            updateView();
        }

        private void updateView()
        {
            // Reads soundEnabled on every call, so the label follows the current setting.
            soundButton.setText(new JTCore.JTString("Sound: " + (getAppContext().appCore.soundEnabled ? "ON" : "OFF")));
        }

        public override void tick()
        {
            tickComponents();
        }

        public override void render()
        {
            JTCanvas canvas = getCanvas();
            canvas.clearCanvas(JTAppConstant.COLOR_BLACK);
            renderComponents();
        }

        public override void onButtonClicked(int btn)
        {
            AppCoreBase core = getAppContext().appCore;
            switch (btn)
            {
                case BUTTON_BACK_TO_TITLE:
                    core.startTitle();
                    break;
                case BUTTON_SHOW_RANKING:
                    // The current level selects which ranking is shown.
                    core.webJump(AppCoreBase.WebTarget_HighScoreRanking, core.currentLevelId);
                    break;
                case BUTTON_RESUBMIT_SCORE:
                    core.submitLatestScore();
                    break;
                case BUTTON_SOUND:
                    // The flag is flipped, settings are saved through appCore, and then the label
                    // is redrawn from the new value.
                    core.soundEnabled = !core.soundEnabled;
                    core.saveSettings();
                    updateView();
                    break;
                case BUTTON_ABOUT:
                    getAppContext().showAlertMessage(new JTCore.JTString("About this app"), aboutString);
                    break;
                default:
		            // Ids not handled here are passed on to the base scene.
		            base.onButtonClicked(btn);
		            break;
            }
        }
    }
}
