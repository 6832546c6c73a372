/*
 * Mutable holder for one touch point: its position and whether it is pressed. It starts at (0, 0),
 * not pressed, and its protected fields and virtual accessors let subclasses extend it.
 */
using JTCore;

namespace JTAppBase
{
    public class JTTouchInfo : JTObject
    {
        protected float x_;
        protected float y_;
        protected bool down_;

        public JTTouchInfo()
        {
        }

        public virtual float getX()
        {
            return this.x_;
        }
        public virtual void setX(float x)
        {
            this.x_ = x;
        }
        public virtual float getY()
        {
            return this.y_;
        }
        public virtual void setY(float y)
        {
            this.y_ = y;
        }
        public virtual bool isDown()
        {
            return this.down_;
        }
        public virtual void setDown(bool down)
        {
            this.down_ = down;
        }
    }

}
