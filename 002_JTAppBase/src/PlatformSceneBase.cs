/*
 * Scene base that supplies a 50 ms tick interval, a canvas size read from appCore, and a button
 * list. Subclasses add buttons while building, call tickComponents from tick and call
 * renderComponents from render. Clicks found in tickComponents call onButtonClicked with the
 * button's tag.
 */
using JTCore;

namespace JTAppBase
{
    public abstract class PlatformSceneBase : JTScene
    {
        private JTArrayList<JTButton> buttons_ = new JTArrayList<JTButton>();

        public PlatformSceneBase(JTAppContext ctx)
            : base(ctx)
        {
        }
        public override float getTickIntervalMillisFloat()
        {
            return 50f;
        }
        public override int getCanvasWidth()
        {
            return this.getAppContext().appCore.canvasWidth;
        }
        public override int getCanvasHeight()
        {
            return this.getAppContext().appCore.canvasHeight;
        }
        public JTCanvas getCanvas()
        {
            return this.getAppContext().getCanvas();
        }
        public void addButton(JTButton b)
        {
            this.buttons_.add(b);
        }

        protected void tickComponents()
        {
            for (int i = 0; i < this.buttons_.size(); i++)
            {
                // A negative tag means no click. Buttons are checked in the order they were added,
                // and the handler runs inside this loop.
                int tag = this.buttons_.get(i).tickAndReturnTagIfClicked();
                if (tag >= 0)
                {
                    this.onButtonClicked(tag);
                }
            }
        }
        protected void renderComponents()
        {
            for (int i = 0; i < this.buttons_.size(); i++)
            {
                this.buttons_.get(i).render();
            }
        }
        /// <summary>
        /// The default is empty, so unhandled tags are ignored.
        /// </summary>
        public virtual void onButtonClicked(int btn)
        {
        }
    }

}
