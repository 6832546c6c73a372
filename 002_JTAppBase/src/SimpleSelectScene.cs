/*
 * Shows a title and one button per label plus Cancel, and reports the choice through the callback.
 * The constructor lays the buttons out once. Portrait uses one column; landscape uses one column
 * for up to four labels, otherwise columns of four. Each label button's id is 1024 plus its index,
 * so onButtonClicked can turn the id back into the index, and Cancel reports -1.
 */
using JTCore;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Devices.Sensors;

namespace JTAppBase
{
    public class SimpleSelectScene : PlatformSceneBase
    {
        private const int BUTTON_CANCEL = 1;
        /// <summary>
        /// Option ids start far above BUTTON_CANCEL, so the two ranges stay apart.
        /// </summary>
        private const int BUTTON_OPTIONS = 1024;

        public delegate void SelectHandler(int index);
        private SelectHandler handler_;

        private JTTextLabel labelTitle;

        public SimpleSelectScene(JTAppContext ctx, JTCore.JTString title, JTCore.JTString[] labels, SelectHandler handler)
            :base(ctx)
        {
            handler_ = handler;

            JTCanvas canvas = getCanvas();
            int cW = getCanvasWidth();

            labelTitle = new JTTextLabel(canvas);
            labelTitle.setTextStyle(JTAppConstant.COLOR_WHITE, 20, JTTextLabel.ALIGN_LEFT, cW - 20, 24);
            labelTitle.setText(title);

            if (getAppContext().appCore.canvasLayout == JTAppConstant.CANVAS_LAYOUT_PORTRAIT)
            {
                // Buttons are 50 high with 10 between them, starting under the title at 28, so the
                // third label sits at 148. Cancel gets 10 more space above it.
                int y = 28;
                int h = 50;
                int num = 0;
                foreach (JTString l in labels)
                {
                    addButton(new JTButton(this, BUTTON_OPTIONS + num, 20, y, cW-40, h).withText(20, 24, l));
                    y += h + 10;
                    num++;
                }
                y += 10;
                addButton(new JTButton(this, BUTTON_CANCEL, 20, y, cW-40, h).withText(20, 24, new JTCore.JTString("Cancel")));
            }
            else
            {
                int gap;
                {
                    bool fourLabels = labels.Length == 4;
                    // Exactly four labels use a tighter 7-pixel gap.
                    gap = fourLabels ? 7 : 10;
                }
                bool oneColumn = labels.Length <= 4;
                // Lists of four or more labels start 4 pixels higher.
                int startY = labels.Length >= 4 ? 28 : 32;
                // In two columns each button width leaves room for the 20-pixel outer margins and
                // one gap: with 6 labels and cW 800, w is 400 - 20 - 5 = 375.
                int w = oneColumn ? cW - 40 : cW / 2 - 20 - gap / 2;
                int h = 50;
                int num = 0;
                int y2 = startY;
                int x = 20;
                int ymax = y2;
                foreach (JTString l in labels)
                {
                    addButton(new JTButton(this, BUTTON_OPTIONS + num, x, y2, w, h).withText(20, 24, l));
                    y2 += h + gap;
                    ymax = JTMath.max(ymax, y2);
                    num++;
                    // After every fourth button the next column restarts at startY, shifted right
                    // by one width plus gap, so with 6 labels and cW 800 the second column starts
                    // at x 405.
                    if (!oneColumn && (num % 4) == 0)
                    {
                        y2 = startY;
                        x += w + gap;
                    }
                }
                // ymax is the bottom of the tallest column plus one gap, so Cancel sits below
                // every button: with 6 labels it lands at 28 + 4 * 60 = 268. Only the one-column
                // case adds the extra 10.
                y2 = ymax;
                if (oneColumn)
                {
                    y2 += 10;
                    addButton(new JTButton(this, BUTTON_CANCEL, 20, y2, cW - 40, h).withText(20, 24, new JTCore.JTString("Cancel")));
                }
                else
                {
                    addButton(new JTButton(this, BUTTON_CANCEL, 20, y2, cW - 40, h).withText(20, 24, new JTCore.JTString("Cancel")));
                }
            }
        }

        public override void tick()
        {
            tickComponents();
        }

        public override void render()
        {
            JTCanvas canvas = getCanvas();
            canvas.clearCanvas(JTAppConstant.COLOR_BLACK);
            // The title is drawn before the components, so buttons paint over it where they
            // overlap.
            labelTitle.draw(20, 0, 0, 0);
            renderComponents();
        }

        public override void onButtonClicked(int btn)
        {
            if (btn == BUTTON_CANCEL)
            {
                handler_.Invoke(-1);
                return;
            }
            else if(btn >= BUTTON_OPTIONS) {
                int index = btn - BUTTON_OPTIONS;
                handler_.Invoke(index);
            }
        }
    }
}
