/*
 * Level manager that keeps levels locked until a score reaches a rule's minimum in a source level.
 * Subclasses supply rules in setupRules. Per-level states (LS_DEFAULT or LS_UNLOCKED) live in a
 * JTIntIntMap loaded lazily from settings, and copy rules are applied right after loading. While
 * menu items are built, levels still at LS_DEFAULT that have score rules get a lock message
 * listing the conditions. onGameOver checks the rules for the played level, unlocks matches,
 * saves, invalidates the menu list and shows one alert naming what was unlocked.
 */
using JTCore;

namespace JTAppBase
{
    public abstract class UnlockByScoresLevelManager : JTLevelManager
    {
        /** used in stateMap_. */
        public const int LS_DEFAULT = 0;
        /** used in stateMap_. */
        public const int LS_UNLOCKED = 1;
        /** the map.
         * key : levelId
         * value : LS_*
         */
        private JTIntIntMap stateMap_;

        /// <summary>
        /// Called from rebuildLevelList after the rules list is cleared, and the subclass adds its
        /// rules to that list.
        /// </summary>
        public abstract void setupRules(JTArrayList<UnlockByScoreRule> rules);

	    private JTArrayList<UnlockByScoreRule> rules_ = new JTArrayList<UnlockByScoreRule>();


	    public UnlockByScoresLevelManager(JTAppContext appContext)
            : base(appContext) {
	    }

	    protected virtual JTString getStateFileName()
        {
            return new JTString("unlockinglevels");
        }

        /// <summary>
        /// The map is loaded on first use after a rebuild, and copy rules run right after the load.
        /// </summary>
        protected JTIntIntMap getStateMap() {
            if (stateMap_ == null) {
                stateMap_ = new JTIntIntMap();
                stateMap_.loadFromFile(getAppContext(), getStateFileName());
                copyUnlockingState();
            }
            return this.stateMap_;
        }
        /// <summary>
        /// Reads stateMap_ directly because it runs inside getStateMap before that method returns.
        /// A copy rule moves a source level's non-default state to a destination that is still at
        /// default, and a destination already set is left alone. The map is saved only if something
        /// changed.
        /// </summary>
        protected virtual void copyUnlockingState()
        {
            bool fChanged = false;
            for (int i=0; i<rules_.size(); ++i) {
                UnlockByScoreRule rule = rules_.get(i);
                if (rule.getMinScore() == UnlockByScoreRule.COPY_UNLOCKING_STATE) {
                    int srcLevelId = rule.getSourceLevelId();
                    int srcState = stateMap_.get(srcLevelId, LS_DEFAULT);
                    int dstLevelId = rule.getUnlockingLevelId();
                    int dstState = stateMap_.get(dstLevelId, LS_DEFAULT);
                    if (dstState == LS_DEFAULT && srcState != LS_DEFAULT) {
                        getAppContext().logD(new JTStringBuilder().append("copy unlocking state from:").append(srcLevelId).append(" to:").append(dstLevelId).append(" value:").append(srcState).jtToString());
                        stateMap_.put(dstLevelId, srcState);
                        fChanged = true;
                    }
                }
            }
            if (fChanged) {
                this.saveStateMap();
            }
        }
        public void saveStateMap()
        {
            this.getStateMap().saveToFile(getAppContext(), getStateFileName());
        }

        /// <summary>
        /// Order matters: levels first, then rules, then dropping the cached map so the next
        /// getStateMap reloads it and applies the new copy rules. Menu items are built later,
        /// lazily, so they see the new rules.
        /// </summary>
        public override void rebuildLevelList() {
            base.rebuildLevelList();
            rules_.clear();
            this.setupRules(rules_);
            stateMap_ = null; // after setupRules
        }
        
        protected override JTLevelMenuItem setupMenuItem(int levelListIndex, JTLevelInfo li)
        {
            JTLevelMenuItem item = base.setupMenuItem(levelListIndex, li);
            int levelId = li.getLevelId();
            int state = getStateMap().get(levelId, LS_DEFAULT);
            if (state == LS_DEFAULT)
            {
                JTStringBuilder sb = null;
                // Holds the position just after the latest comma added. Only the last value
                // survives, so "or" goes before the final condition.
                int pointInsert = -1;
                for (int i = 0, imax = rules_.size(); i < imax; ++i)
                {
                    UnlockByScoreRule rule = rules_.get(i);
                    // Rules with a negative minimum are not score conditions and are left out of
                    // the message.
                    if (rule.getUnlockingLevelId() == levelId
                        && rule.getMinScore() >= 0)
                    {
                        if (sb == null)
                        {
                            sb = new JTStringBuilder();
                            sb.append("This level is unlocked when you score more than ");
                        }
                        else
                        {
                            pointInsert = sb.length() + 1;
                            sb.append(", ");
                        }
                        sb.append(rule.getMinScore());
                        sb.append(" points in the ");
                        sb.append(getLevelNameInText(getLevelInfo(rule.getSourceLevelId())));
                    }
                }
                if (sb != null)
                {
                    if (pointInsert >= 0)
                    {
                        // Example with two rules: "... more than 1000 points in the Easy, 500
                        // points in the Normal" becomes "..., or 500 points in the Normal".
                        sb.insert(pointInsert, new JTString(" or"));
                    }
                    sb.append(".");
                    lockMenuItem(item, sb.jtToString());
                }
            }
            return item;
        }

        private void lockMenuItem(JTLevelMenuItem item, JTString lockMessage) {
            item.setLockMessage(lockMessage);
            // The label is read through getMenuItemLabel before it is replaced, so "Hard" becomes
            // "Hard (Locked)".
            item.setMenuItemLabel(new JTStringBuilder().append(item.getMenuItemLabel()).append(" (Locked)").jtToString());
        }

        /// <summary>
        /// unlocks a level.
        /// -- Call saveStateMap() to finish updating if the result is true.
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns>
        /// true : the level has been unlocked
        /// false : the level had been already unlocked.
        /// </returns>
        public virtual bool unlockLevel(int levelId) {
            // Only the in-memory map changes, and a level already in a non-default state is left
            // as it is.
            JTIntIntMap map = getStateMap();
            int state = map.get(levelId, LS_DEFAULT);
            if (state == LS_DEFAULT) {
                map.put(levelId, LS_UNLOCKED);
                return true;
            }
            return false;
        }

        public override void onGameOver(int levelId, int score)
        {
            // The base call hands the result to appCore before any unlocking happens.
            base.onGameOver(levelId, score);
            JTStringBuilder sb = null;
            int iComma = -1;
            for (int i=0, imax=rules_.size(); i<imax; ++i) {
                UnlockByScoreRule rule = rules_.get(i);
                // The score must be at least the rule's minimum, and rules with a negative minimum
                // never match.
                if (rule.getSourceLevelId() == levelId && rule.getMinScore() >= 0 && score >= rule.getMinScore()) {
                    int unlockLvId = rule.getUnlockingLevelId();
                    if (this.unlockLevel(unlockLvId)) {
                        if (sb == null) {
                            sb = new JTStringBuilder();
                        }
                        else {
                            // Each new name adds a comma after the previous separator. Unlocking
                            // A, B and C builds "A B", then "A, B C", and the end step turns that
                            // into "A, B and C".
                            if (iComma >= 0) {
                                sb.insert(iComma, new JTString(","));
                            }
                            iComma = sb.length();
                            sb.append(" ");
                        }
                        sb.append(this.getLevelNameInText(this.getLevelInfo(unlockLvId)));
                    }
                }
            }
            if (sb != null) {
                saveStateMap();
                // With one name iComma stays -1 and the text reads "A was unlocked". With two
                // names it reads "A and B were".
                if (iComma >= 0) {
                    sb.insert(iComma, new JTString(" and"));
                    sb.append(" were");
                }
                else {
                    sb.append(" was");
                }
                sb.append(" unlocked.\nNow you can select the new level in the Title Menu.");
                // Forces the menu items to be rebuilt so the newly unlocked levels drop their lock
                // messages.
                invalidateMenuItemList();
                this.showAlertMessage(new JTString("Congratulations!"), sb.jtToString());
            }
        }
    }
}
