/*
 * Holds a list of level descriptions that a subclass fills in, and a menu item list derived from
 * it on demand. rebuildLevelList refills the levels and marks the menu list dirty. getMenuItemList
 * rebuilds the menu through the overridable setupMenuItemList and setupMenuItem only while it is
 * dirty, so subclasses can lock or relabel items there. Label and help lookups are virtual hooks
 * that menu items call back into. fixLevelIdByMenuItemList and getMenuItemIndex map a stored level
 * id onto the current menu, and onGameOver forwards results to appCore.
 */
using JTCore;

namespace JTAppBase
{
    public abstract class JTLevelManager : JTObject
    {
        private JTAppContext appContext_;
	    private int defaultLevelId_;

	    private JTArrayList<JTLevelInfo> levelList_ = new JTArrayList<JTLevelInfo>();
	    private JTArrayList<JTLevelMenuItem> menuItemList_ = new JTArrayList<JTLevelMenuItem>();
	    /// <summary>
	    /// Starts true so that the first getMenuItemList call builds the list.
	    /// </summary>
	    private bool menuItemListDirty_ = true;

	    public JTLevelManager(JTAppContext appContext)
	    {
		    this.appContext_ = appContext;
	    }
	    public JTAppContext getAppContext()
	    {
		    return this.appContext_;
	    }

        public abstract void startLevel(int levelId);

        /// <summary>
        /// This only marks the menu list dirty and makes no items. Items are made on the next
        /// getMenuItemList call, so state a subclass sets after this call is still seen by
        /// setupMenuItem.
        /// </summary>
        public virtual void rebuildLevelList()
        {
            levelList_.clear();
            setupLevelList(levelList_);
            menuItemListDirty_ = true;
        }
        protected abstract void setupLevelList(JTArrayList<JTLevelInfo> outLevelList);
        /// <summary>
        /// Linear scan by id that returns null when no level has it.
        /// </summary>
        public JTLevelInfo getLevelInfo(int levelId)
        {
            int levelInfoNum = levelList_.size();
            for (int i = 0; i < levelInfoNum; ++i)
            {
                JTLevelInfo li = levelList_.get(i);
                if (li.getLevelId() == levelId)
                {
                    return li;
                }
            }
            return null;
        }
        public JTArrayList<JTLevelInfo> getLevelList()
        {
            return levelList_;
        }
        public virtual JTLevelInfo newLevelInfo(int levelId)
        {
            return new JTLevelInfo(appContext_, levelId);
        }
        public int getDefaultLevelId()
        {
            return this.defaultLevelId_;
        }
        public void setDefaultLevelId(int defaultLevelId)
        {
            this.defaultLevelId_ = defaultLevelId;
        }

        /// <summary>
        /// Returns the cached list object itself. After invalidation that same object is cleared
        /// and refilled.
        /// </summary>
        public JTArrayList<JTLevelMenuItem> getMenuItemList()
        {
            if (menuItemListDirty_)
            {
                menuItemList_.clear();
                setupMenuItemList(getLevelList(), menuItemList_);
                menuItemListDirty_ = false;
            }
            return menuItemList_;
        }
        public void invalidateMenuItemList()
        {
            menuItemListDirty_ = true;
        }
        /// <summary>
        /// A null from setupMenuItem skips that level, so menu indices can differ from level list
        /// indices.
        /// </summary>
        protected virtual void setupMenuItemList(JTArrayList<JTLevelInfo> levelList, JTArrayList<JTLevelMenuItem> outMenuItemList)
        {
            for (int i = 0; i < levelList.size(); ++i)
            {
                JTLevelMenuItem menuItem = setupMenuItem(i, levelList.get(i));
                if (menuItem != null)
                {
                    outMenuItemList.add(menuItem);
                }
            }
        }
        protected virtual JTLevelMenuItem setupMenuItem(int levelListIndex, JTLevelInfo li)
        {
            return new JTLevelMenuItem(this, li);
        }
        public virtual JTString getHelpMessage(JTLevelInfo info)
        {
            return info.getHelpMessage();
        }
        public virtual JTString getButtonLabel(JTLevelInfo info)
        {
            return info.getName();
        }
        public virtual JTString getMenuItemLabel(JTLevelInfo info)
        {
            return info.getName();
        }
        public virtual JTString getLevelNameInText(JTLevelInfo info)
        {
            return info.getName();
        }
        /// <summary>
        /// Gets a menu item index by its levelId.
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns>An index or -1 (not found).</returns>
        public int getMenuItemIndex(int levelId)
        {
            // Going through getMenuItemList means a dirty list is rebuilt before the search.
            JTArrayList<JTLevelMenuItem> menuItemList = getMenuItemList();
            int levelNum = menuItemList.size();
            for (int i = 0; i < levelNum; ++i)
            {
                int id = menuItemList.get(i).getLevelInfo().getLevelId();
                if (id == levelId)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Fixes a levelId by checking current menu item list.
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns>A fixed levelId.</returns>
        public int fixLevelIdByMenuItemList(int levelId)
        {
            // Locked items are skipped unless in debug mode. The method returns levelId if an
            // allowed item has it; otherwise the default level if allowed, else the first allowed
            // item, else 0. Example: items 10 (locked), 20 and 30, default 30, request 99: 20
            // becomes the fallback, 30 replaces it, and the result is 30.
            JTArrayList<JTLevelMenuItem> menuItemList = getMenuItemList();
            int numItems = menuItemList.size();
            int currentTopOfItems = 0;
            for (int i = 0; i < numItems; ++i)
            {
                JTLevelMenuItem item = menuItemList.get(i);
                if (item.isLocked() && !getAppContext().isDebugMode())
                {
                    continue; // ignore.
                }
                int itemLevelId = item.getLevelInfo().getLevelId();
                if (itemLevelId == levelId)
                {
                    return itemLevelId;
                }
                else if (itemLevelId == defaultLevelId_)
                {
                    currentTopOfItems = itemLevelId;
                }
                else if (currentTopOfItems == 0)
                {
                    currentTopOfItems = itemLevelId;
                }
            }
            return currentTopOfItems;
        }

        /// <summary>
        /// Overrides should call this so appCore still receives the result.
        /// </summary>
        public virtual void onGameOver(int levelId, int score)
        {
            appCore.onGameOver(levelId, score);
        }

        public virtual void showAlertMessage(JTString title, JTString message)
        {
            getAppContext().showAlertMessage(title, message);
        }

        private AppCoreBase appCore
        {
            get
            {
                return this.appContext_.appCore;
            }
        }
    }
}
