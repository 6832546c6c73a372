/*
 * Describes one level. The id is fixed at construction, while the name, help text, web id and
 * canvas layout can be set, and the context is kept for subclasses.
 */
using JTCore;

namespace JTAppBase
{
    public class JTLevelInfo : JTObject
    {
        /// <summary>
        /// A web id equal to this value means none was set.
        /// </summary>
        public const int NULL_LEVELID = 0;

        protected JTAppContext appContext_;
        private int levelId_;
        private int webLevelId_;
        private JTCore.JTString name_;
        private JTCore.JTString helpMessage_;

        /// <summary>
        /// Stays -1 until setCanvasLayout is called.
        /// </summary>
        private int canvasLayout_ = -1;

        public JTLevelInfo(JTAppContext appContext, int levelId)
            : base()
        {
            appContext_ = appContext;
            levelId_ = levelId;
        }

        public virtual int getLevelId() { return levelId_; }
        public virtual JTCore.JTString getName() { return name_; }
        public virtual void setName(JTCore.JTString name) {
            name_ = name;
        }

        public virtual int getWebLevelId() {
            // With no web id set, the level id is returned instead, so level 5 with no web id
            // reports 5.
            if(webLevelId_ != NULL_LEVELID) return webLevelId_;
            return levelId_;
        }

        public virtual void setWebLevelId(int webLevelId) {
            webLevelId_ = webLevelId;
        }

        public virtual JTCore.JTString getHelpMessage() {
            return helpMessage_;
        }

        public virtual void setHelpMessage(JTCore.JTString help) {
            helpMessage_ = help;
        }

        public virtual int getCanvasLayout() { return canvasLayout_; }
        public virtual void setCanvasLayout(int layout) { canvasLayout_ = layout; }
    }
}
