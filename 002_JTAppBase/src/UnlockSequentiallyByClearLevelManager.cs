using JTCore;

namespace JTAppBase
{
	/// <summary>
	/// 順番にレベルを進める必要のあるアンロック方式
	/// </summary>
	public abstract class UnlockSequentiallyByClearLevelManager : JTLevelManager
	{
		/** Level state: default. */
		public const int LS_DEFAULT = 0;
		/** Level state: cleared. */
		public const int LS_CLEARED = 1;
		/** Level state: completed. */
		public const int LS_COMPLETED = 2;

		/** Level state map manager. */
		JTIntIntMap stateMap_;

		/** Number of level who will be unlocked. */
		int unlockCount_;

		/** The cleared level which comes last in the level list. */
		int maxClearLevelId_;

		/// <summary> コンストラクタ </summary>
		public UnlockSequentiallyByClearLevelManager(JTAppContext appContext) :
				base(appContext) {
		} // UnlockSequentiallyByClearLevelManager()

		/** Get FileName for stateManaged file. */
		protected virtual JTString getStateFileName() {
			return new JTString("clearedlevels");
		} // getFileName()

		/** Get StateManageFile. */
		protected JTIntIntMap getStateMap() {
			// Loaded from file on first use only. Later calls return the same map.
			if( stateMap_ == null) {
				stateMap_ = new JTIntIntMap();
				stateMap_.loadFromFile(getAppContext(), getStateFileName());
			} // if
			return stateMap_;
		} // getStateMap()

		/** Save level manage for cleared level state. */
		protected void saveStateMap() {
			getStateMap().saveToFile(getAppContext(), getStateFileName());
		} // saveStateMap()

		/// <see cref="JTLevelManager::setupMenuItemList()"/>
		protected override void setupMenuItemList(JTArrayList<JTLevelInfo> levelList,
				JTArrayList<JTLevelMenuItem> outMenuItemList) {
			var saves = getStateMap();

			// Find the last cleared level and the number of unlocked levels.
			maxClearLevelId_ = 0;
			for( int i = 0; i < levelList.size(); i++) {
				int levelId = levelList.get(i).getLevelId();
				// Any non-default state counts as cleared. The last such level in list order wins,
				// whatever its ID.
				if( saves.get( levelId, LS_DEFAULT) != LS_DEFAULT ) {
					maxClearLevelId_ = levelId;
				} // if
			} // for
			// With nothing cleared, only the first unlockingLevelNum() levels are open. Otherwise
			// every level up to the last cleared one stays open, and the count resets there.
			unlockCount_ = maxClearLevelId_ == 0 ? unlockingLevelNum() : levelList.size();

			// Setup level list.
			base.setupMenuItemList(levelList, outMenuItemList);
		} // setupMenuItemList()

		/// <see cref="JTLevelManager::setupMenuItem()"/>
		protected override JTLevelMenuItem setupMenuItem(int levelListIndex, JTLevelInfo li) {
			var ret = base.setupMenuItem(levelListIndex, li);
			int levelId = li.getLevelId();

			// Set a suffix for menu item label according to cleared state with each level.
			int save = getStateMap().get(levelId, LS_DEFAULT);
			// Relies on items being set up in list order, after setupMenuItemList has set both
			// counters.
			if( levelId == maxClearLevelId_) {
				// From the last cleared level, the count of levels to unlock
				// is reset to the number of unlocking levels.
				unlockCount_ = unlockingLevelNum();
			} // if
			if( save == LS_CLEARED ) {
				ret.setMenuItemLabel( new JTStringBuilder().append(ret.getMenuItemLabel()).append(" (Cleared)").jtToString() );
			} else if( save == LS_COMPLETED ) {
				ret.setMenuItemLabel( new JTStringBuilder().append(ret.getMenuItemLabel()).append(" (Completed)").jtToString() );
			} else if( unlockCount_ > 0 ) {
				unlockCount_--;
			} else {
				// The message names the level unlockingLevelNum() positions earlier. If that index
				// is negative, the item is left unlocked.
				int baseLevelListIndex = levelListIndex - unlockingLevelNum();
				if( baseLevelListIndex >= 0 ) {
					var baseLevelInfo = getLevelList().get( baseLevelListIndex ); 
					lockMenuItem( ret, new JTStringBuilder().append(
							"This level is unlocked when you clear the ").append(
							getLevelNameInText(baseLevelInfo)).append(" or later.").jtToString() );
				} // if
			} // if
			return ret;
		} // setupMenuItem()

		/** Lock a menu item. */
		void lockMenuItem( JTLevelMenuItem item, JTString lockMessage ) {
			item.setLockMessage( lockMessage );
			item.setMenuItemLabel( new JTStringBuilder().append(
					item.getMenuItemLabel()).append(" (Locked)").jtToString() );
		} // lockMenuItem()

		/** Update the state of a level, only when the new state is greater. */
		public void updateLevelState( int levelId, int newSt ) {
			var save = getStateMap().get( levelId, LS_DEFAULT );
			// States only rise, and values above LS_COMPLETED are ignored. Each change saves the
			// file and rebuilds the menu.
			if( save < newSt && newSt <= LS_COMPLETED ) {
				// Exchange only when new state is greater than save state.
				getStateMap().put( levelId, newSt );
				saveStateMap();
				invalidateMenuItemList();
			} // if
		} // updateLevelState()

		/** Number to unlock (not cleared) defined by game. Default is 2. */
		public virtual int unlockingLevelNum() {
			return 2;
		} // unlockingNum()

	} // UnlockSequentiallyByClearLevelManager{..}


} // end of namespace
