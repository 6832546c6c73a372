/*
 * Immutable rule saying that reaching minScore on the source level unlocks another level; the
 * three values are set once in the constructor and are only read through the getters.
 */
using JTCore; 

namespace JTAppBase
{
	public class UnlockByScoreRule : JTObject
	{
		public const int COPY_UNLOCKING_STATE = -1000; 

		private int sourceLevelId_; 
		private int minScore_;
		private int unlockingLevelId_; 

		/// <summary>
		/// The values are stored as given, with no range or duplicate checks.
		/// </summary>
		public UnlockByScoreRule( int sourceLevelId, int minScore, int unlockingLevelId )
		{
			sourceLevelId_ = sourceLevelId; 
			minScore_ = minScore; 
			unlockingLevelId_ = unlockingLevelId; 
		}

		///<summary>
		//% sourceLevelID
		//</summary>
		public virtual int getSourceLevelId()
		{
			return sourceLevelId_; 
		}

		///<summary>
		//% minScore
		//</summary>
		public virtual int getMinScore()
		{
			return minScore_; 
		}

		///<summary>
		//% unlockingLevelId
		//</summary>
		public virtual int getUnlockingLevelId()
		{
			return unlockingLevelId_; 
		}
}
}
