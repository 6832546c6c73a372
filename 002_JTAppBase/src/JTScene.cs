using JTCore;

namespace JTAppBase
{
    /// <summary>
    /// Abstract scene that keeps the app context given at construction. Timing, canvas size,
    /// per-tick logic and drawing are left to subclasses.
    /// </summary>
    public abstract class JTScene : JTObject
    {
        private JTAppContext ctx_;

        public abstract float getTickIntervalMillisFloat();
        public abstract int getCanvasWidth();
        public abstract int getCanvasHeight();
        public abstract void tick();
        public abstract void render();

        public JTScene(JTAppContext ctx)
        {
            this.ctx_ = ctx;
        }
        public JTAppContext getAppContext()
        {
            return this.ctx_;
        }
    }

}
