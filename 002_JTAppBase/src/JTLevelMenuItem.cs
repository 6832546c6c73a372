/*
 * One entry in a level menu, pairing a level description with its manager. It asks the manager for
 * button, help and text labels, so manager subclasses decide the wording. A menu label set on the
 * item overrides the manager's, and a non-null lock message marks the item locked.
 */
using JTCore;

namespace JTAppBase
{
    public class JTLevelMenuItem : JTObject
    {
        private JTLevelManager levelManager_;
        private JTLevelInfo levelInfo_;
        private JTString menuItemLabel_;
        private JTString lockMessage_;

        public JTLevelMenuItem(JTLevelManager levelManager, JTLevelInfo levelInfo)
        {
            this.levelManager_ = levelManager;
            this.levelInfo_ = levelInfo;
        }
        public virtual JTString getButtonLabel()
        {
            return this.levelManager_.getButtonLabel(this.levelInfo_);
        }
        public virtual JTString getHelpMessage()
        {
            return this.levelManager_.getHelpMessage(this.levelInfo_);
        }
        public virtual JTString getLevelNameInText()
        {
            return this.levelManager_.getLevelNameInText(this.levelInfo_);
        }
        public virtual JTString getMenuItemLabel()
        {
            // With no label set on the item, the manager's label is fetched on every call.
            if (this.menuItemLabel_ == null)
            {
                return this.levelManager_.getMenuItemLabel(this.levelInfo_);
            }
            return this.menuItemLabel_;
        }
        public virtual JTLevelInfo getLevelInfo()
        {
            return this.levelInfo_;
        }
        public virtual void setMenuItemLabel(JTString menuItemLabel)
        {
            this.menuItemLabel_ = menuItemLabel;
        }
        /// <summary>
        /// Locked state is only the presence of a lock message, so setLockMessage(null) unlocks the
        /// item.
        /// </summary>
        public virtual bool isLocked()
        {
            return this.lockMessage_ != null;
        }
        public virtual JTString getLockMessage()
        {
            return this.lockMessage_;
        }
        public virtual void setLockMessage(JTString lockMessage)
        {
            this.lockMessage_ = lockMessage;
        }
    }

}
