/*
 * Pause screen that keeps the scene it interrupted. It draws a "Paused" label and two full-width
 * buttons whose heights depend on the canvas layout. Resume passes the stored scene object back to
 * startScene, so play continues with that object's state, while the other button goes to the title
 * through appCore.
 */
using JTCore;

namespace JTAppBase
{
    public class PauseSceneBase : PlatformSceneBase
    {
        public const int BUTTON_RESUME = 1;
        private const int BUTTON_BACK_TO_TITLE = 2;

        private JTTextLabel labelPaused;
        private JTScene previousScene_;

        public PauseSceneBase(JTAppContext ctx, JTScene previousScene)
            : base(ctx)
        {
            this.previousScene_ = previousScene;

            JTCanvas cnv = this.getCanvas();
            int cw = this.getCanvasWidth();

            //////// pause text ////////
            this.labelPaused = new JTTextLabel(cnv);
            this.labelPaused.setTextStyle(JTAppConstant.COLOR_WHITE, 26f, JTTextLabel.ALIGN_CENTER, cw, 32f);
            this.labelPaused.setText(new JTString("- Paused -"));

            int yButtonTop;
            int buttonHeight = 60;
            // Portrait puts the buttons at 200 and 270, landscape at 120 and 190, each 60 high
            // with a 10-pixel gap.
            if (getAppContext().appCore.canvasLayout == JTAppConstant.CANVAS_LAYOUT_PORTRAIT)
            {
                yButtonTop = 200;
            }
            else
            {
                yButtonTop = 120;
            }
            {
                // A 20-pixel margin on each side gives a width of cw - 40.
                this.addButton(new JTButton(this, BUTTON_RESUME, 20f, yButtonTop, cw - 40, buttonHeight).withText(22f, 26f, new JTString("Resume")));
                yButtonTop += buttonHeight + 10;
            }
            this.addButton(new JTButton(this, BUTTON_BACK_TO_TITLE, 20f, yButtonTop, cw - 40, buttonHeight).withText(22f, 26f, new JTString("Back to Title Menu")));
        }
        public override void tick()
        {
            this.tickComponents();
        }
        public override void render()
        {
            JTCanvas cnv = this.getCanvas();
            cnv.clearCanvas(JTAppConstant.COLOR_BLACK);

            int posY;
            // The label goes at y 140 in portrait and 80 in landscape, above the first button in
            // both.
            if (getAppContext().appCore.canvasLayout == JTAppConstant.CANVAS_LAYOUT_PORTRAIT)
            {
                posY = 140;
            }
            else
            {
                posY = 80;
            }
            this.labelPaused.draw(this.getCanvasWidth() / 2, posY, 0.5f, 0f);
            this.renderComponents();
        }
        public override void onButtonClicked(int btn)
        {
            AppCoreBase appCore = this.getAppContext().appCore;
            switch (btn)
            {
                case BUTTON_BACK_TO_TITLE:
                    appCore.startTitle();
                    return;
                case BUTTON_RESUME:
                    this.getAppContext().startScene(this.previousScene_);
                    return;
            }
            // Unmatched tags go to the base handler.
            base.onButtonClicked(btn);
        }
    }
}
