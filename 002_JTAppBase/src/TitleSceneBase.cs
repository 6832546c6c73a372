using JTCore;
using System;
using Microsoft.Xna.Framework.GamerServices;

namespace JTAppBase
{
    public class TitleSceneBase : PlatformSceneBase
    {
        private const int BUTTON_START_GAME = 1;
        private const int BUTTON_HOW_TO_PLAY = 2;
        private const int BUTTON_MORE_GAMES = 3;
        private const int BUTTON_TOOLS = 4;
        private const int BUTTON_LEVELS = 5;
        public const int IMAGE_TITLE = AppCoreBase.SYSIMAGE_TITLE;

        protected JTTextLabel labelCopyright;

        /// <summary>
        /// Holds the list object returned by the level manager, which is read again on each
        /// selection.
        /// </summary>
        protected JTArrayList<JTLevelMenuItem> menuItems_;
        protected int selectedIndex_;
        protected JTButton selectLevelButton_;

        public TitleSceneBase(JTAppContext ctx)
            : base(ctx)
        {
            JTCanvas cnv = this.getCanvas();
            int cw = this.getCanvasWidth();

            this.labelCopyright = new JTTextLabel(cnv);
            this.labelCopyright.setTextStyle(JTAppConstant.COLOR_WHITE, 17f, JTTextLabel.ALIGN_CENTER, cw, 20f);
            this.labelCopyright.setText(new JTString(ctx.appCore.appCopyrightString));

            JTAppContext appContext = this.getAppContext();
            JTLevelManager lm = ctx.getLevelManager();
            this.menuItems_ = lm.getMenuItemList();
            AppCoreBase appCore = appContext.appCore;
            // The stored level id is mapped onto an allowed menu item before use, so a removed or
            // locked level falls back to the default or first item.
            appCore.currentLevelId = lm.fixLevelIdByMenuItemList(appCore.currentLevelId);
            // getMenuItemIndex returns -1 when the id is missing, and max turns that into 0, the
            // first item.
            this.selectedIndex_ = JTMath.max(0, lm.getMenuItemIndex(appCore.currentLevelId));
            // The level button appears only when there are at least two items to choose from.
            bool fOneMoreButton = this.menuItems_.size() > 1;

            // Portrait trace with a level button: Start at 200, Level at 270, How to Play at 360
            // (height 50), More Games and Tools at 420. Without it: Start at 240, How to Play at
            // 340 (height 60), and the bottom row at 410.
            if (appContext.appCore.canvasLayout == JTAppConstant.CANVAS_LAYOUT_PORTRAIT)
            {
                int yButtonTop;
                int buttonHeight = 60;
                if (fOneMoreButton)
                {
                    yButtonTop = 200;
                    {
                        this.addButton(new JTButton(this, BUTTON_START_GAME, 20f, yButtonTop, cw - 40, buttonHeight).withText(22f, 26f, new JTString("Start Game")));
                        yButtonTop += buttonHeight + 10;
                    }
                    // Created with empty text, which updateLevel at the end of the constructor
                    // fills with the level label.
                    this.selectLevelButton_ = new JTButton(this, BUTTON_LEVELS, 20f, yButtonTop, cw - 40, buttonHeight).withText(22f, 26f, JTString.EMPTY_STRING);
                    this.addButton(this.selectLevelButton_);
                    yButtonTop += buttonHeight + 10 + 20;
                    buttonHeight = 50;
                }
                else
                {
                    yButtonTop = 240;
                    this.addButton(new JTButton(this, BUTTON_START_GAME, 20f, yButtonTop, cw - 40, buttonHeight).withText(22f, 26f, new JTString("Start Game")));
                    yButtonTop += buttonHeight + 10 + 30;
                }
                this.addButton(new JTButton(this, BUTTON_HOW_TO_PLAY, 20f, yButtonTop, cw - 40, buttonHeight).withText(22f, 26f, new JTString("How to Play")));
                yButtonTop += buttonHeight + 10;
                // Splits the bottom row a little right of centre. With cw=480, mob is 276, so More
                // Games spans x 20 to 271 and Tools 281 to 460, leaving a 10-pixel gap.
                int mob = cw / 2 + 36;
                buttonHeight = 50;
                this.addButton(new JTButton(this, BUTTON_MORE_GAMES, 20f, yButtonTop, mob - 20 - 5, buttonHeight).withText(22f, 26f, new JTString("More Games!")));
                this.addButton(new JTButton(this, BUTTON_TOOLS, mob + 5, yButtonTop, cw - 20 - (mob + 5), buttonHeight).withText(22f, 26f, new JTString("Tools")));
            }
            else
            {
                int yButtonTop = 190;
                int buttonHeight = 60;
                if (fOneMoreButton)
                {
                    // Start and Level share the row as two halves with a 10-pixel gap around the
                    // centre. With cw=800 they span 20 to 395 and 405 to 780.
                    this.addButton(new JTButton(this, BUTTON_START_GAME, 20f, yButtonTop, cw / 2 - 5 - 20, buttonHeight).withText(22f, 26f, new JTString("Start Game")));
                    this.selectLevelButton_ = new JTButton(this, BUTTON_LEVELS, cw / 2 + 5, yButtonTop, cw / 2 - 5 - 20, buttonHeight).withText(22f, 26f, JTString.EMPTY_STRING);
                    this.addButton(this.selectLevelButton_);
                }
                else
                {
                    this.addButton(new JTButton(this, BUTTON_START_GAME, 20f, yButtonTop, cw - 40, buttonHeight).withText(22f, 26f, new JTString("Start Game")));
                }
                yButtonTop += buttonHeight + 10;
                // Three-way split of the second row. With cw=800, left2nd is 276 and right3rd 553,
                // giving How to Play 20 to 271, More Games 281 to 548 and Tools 558 to 780.
                int left2nd = cw / 3 + 10;
                int right3rd = cw * 2 / 3 + 20;
                buttonHeight = 50;
                this.addButton(new JTButton(this, BUTTON_HOW_TO_PLAY, 20f, yButtonTop, left2nd - 20 - 5, buttonHeight).withText(22f, 26f, new JTString("How to Play")));
                this.addButton(new JTButton(this, BUTTON_MORE_GAMES, left2nd + 5, yButtonTop, right3rd - left2nd - 10, buttonHeight).withText(22f, 26f, new JTString("More Games!")));
                this.addButton(new JTButton(this, BUTTON_TOOLS, right3rd + 5, yButtonTop, cw - 20 - right3rd - 5, buttonHeight).withText(22f, 26f, new JTString("Tools")));
            }
            this.updateLevel();
        }
        public void updateLevel()
        {
            JTLevelMenuItem item = this.menuItems_.get(this.selectedIndex_);
            // Settings are saved only when the selected item's level id differs from
            // appCore.currentLevelId, so repeated calls don't write.
            if (this.getAppContext().appCore.currentLevelId != item.getLevelInfo().getLevelId())
            {
                this.getAppContext().appCore.currentLevelId = item.getLevelInfo().getLevelId();
                this.getAppContext().appCore.saveSettings();
            }
            if (this.selectLevelButton_ != null)
            {
                JTString levelText = item.getButtonLabel();
                // A null label is shown as empty text.
                this.selectLevelButton_.setText(levelText != null ? levelText : JTString.EMPTY_STRING);
            }
        }
        public override void tick()
        {
            this.tickComponents();
        }
        public override void render()
        {
            JTCanvas cnv = this.getCanvas();
            cnv.clearCanvas(this.colorBackground);
            cnv.drawImage(IMAGE_TITLE, this.getCanvasWidth() / 2, 20f, 0.5f, 0f);
            this.labelCopyright.draw(this.getCanvasWidth() / 2, cnv.getImageHeight(IMAGE_TITLE) + 30, 0.5f, 0f);
            this.renderComponents();
        }
        public int colorBackground
        {
            get
            {
                return this.getAppContext().appCore.colorBackground;
            }
        }
        /// <summary>
        /// Virtual so subclasses can change the prefix that is stripped from labels in the level
        /// list.
        /// </summary>
        protected virtual string levelLabelPrefix
        {
            get
            {
                return "Level: ";
            }
        }
        protected void onClickSelectLevelButton() {
            AppCoreBase appCore = this.getAppContext().appCore;
            // Example: a label "Level: Hard (Locked)" is shown as "Hard (Locked)", and labels
            // without the prefix are kept as they are.
            JTString[] items = new JTString[this.menuItems_.size()];
            for (int i = 0, imax = this.menuItems_.size(); i < imax; i++)
            {
                JTString text = this.menuItems_.get(i).getMenuItemLabel();
                String prefix = this.levelLabelPrefix;
                if (text == null)
                {
                    text = JTString.EMPTY_STRING;
                }
                else if (text.CSString.StartsWith(prefix))
                {
                    text = new JTString(text.CSString.Substring(prefix.Length));
                }
                items[i] = text;
            }
            // The select scene replaces this one. onSelectLevel receives the chosen index, or a
            // negative value that brings this scene back unchanged.
            SimpleSelectScene ssc = new SimpleSelectScene(this.getAppContext(), new JTString("Select a level"), items, onSelectLevel);
            appCore.startScene(ssc);
        }
        protected void onSelectLevel(int idx)
        {
            if (idx >= 0)
            {
                JTLevelMenuItem li = this.menuItems_.get(idx);
                if (li.isLocked())
                {
                    JTString lockReason = li.getLockMessage();
                    JTString label = li.getMenuItemLabel() ?? JTString.EMPTY_STRING;
                    // BeginShowMessageBox is asynchronous, so the code below runs without waiting
                    // for the box to close.
                    Guide.BeginShowMessageBox(label.CSString, lockReason.CSString, new String[] { "Cancel" }, 0, MessageBoxIcon.None, null, null);
                    // In debug mode a locked level can still be selected.
                    if (this.getAppContext().isDebugMode())
                    {
                        this.selectedIndex_ = idx;
                        this.updateLevel();
                        this.getAppContext().startScene(this);
                    }
                }
                else
                {
                    JTString label = li.getMenuItemLabel() ?? JTString.EMPTY_STRING;
                    JTString helpMessage = li.getHelpMessage();
                    if (helpMessage != null && helpMessage.length() > 0)
                    {
                        String message = helpMessage.CSString;
                        // Long help text is cut: a 300-character message becomes its first 251
                        // characters plus "...", 254 in all.
                        if (message.Length >= 252)
                        {
                            message = message.Substring(0, 251) + "...";
                        }
                        Guide.BeginShowMessageBox(label.CSString, message, new String[] { "Ok" }, 0, MessageBoxIcon.None, null, null);
                    }
                    this.selectedIndex_ = idx;
                    this.updateLevel();
                    // This restarts the same object, so its buttons and fields carry over with the
                    // new selection.
                    this.getAppContext().startScene(this);
                }
            }
            else
            {
                this.getAppContext().startScene(this);
            }
        }

        public override void onButtonClicked(int btn) {
            AppCoreBase appCore = this.getAppContext().appCore;
            // Unmatched tags fall through to the base handler.
            switch (btn)
            {
                case BUTTON_START_GAME:
                    appCore.startGame();
                    return;
                case BUTTON_HOW_TO_PLAY:
                    appCore.webJump(AppCoreBase.WebTarget_HowToPlay_FromTitle);
                    return;
                case BUTTON_MORE_GAMES:
                    appCore.webJump(AppCoreBase.WebTarget_OtherGames_FromTitle);
                    return;
                case BUTTON_TOOLS:
                    appCore.startTools();
                    return;
                case BUTTON_LEVELS:
                    this.onClickSelectLevelButton();
                    return;
                default:
                    break;
            }
            base.onButtonClicked(btn);
        }
    }

}
