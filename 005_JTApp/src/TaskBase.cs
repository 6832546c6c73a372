/*
 * Pools reusable game objects by an enable flag: init enables, dispose disables, and a new task
 * starts disabled. tickAll and renderAll visit only enabled tasks in list order. getIdleTask
 * returns the first disabled task for reuse, or null when all are busy.
 */
using JTCore;
using JTAppBase;

namespace JTApp
{
	public abstract class TaskBase : JTObject
	{
		private bool enable_;
		
		public virtual void tick()
		{
			
		}
		
		public virtual void render()
		{
			
		}
		
		
		public virtual void init()
		{
			enable_ = true;
		}
		public virtual void dispose()
		{
			enable_ = false;
		}
		
		public bool isEnable()
		{
			return enable_;
		}
		
		public static void tickAll(JTArrayList<TaskBase> list)
		{
			// Size is read once, so tasks added during the pass wait for the next one.
			int size = list.size();
			for( int i=0; i<size; i++ )
			{
				TaskBase t = list.get(i);
				if( t.enable_ )
				{
					t.tick();
				}
			}
		}
		
		public static void renderAll(JTArrayList<TaskBase> list)
		{
			int size = list.size();
			for( int i=0; i<size; i++ )
			{
				TaskBase t = list.get(i);
				if( t.enable_ )
				{
					t.render();
				}
			}
		}
		
		public static TaskBase getIdleTask( JTArrayList<TaskBase> list )
		{
			int size = list.size();
			for( int i=0; i<size; i++ )
			{
				TaskBase t = list.get(i);
				if( ! t.enable_ )
				{
					return t;
				}
			}
			return null;
		}
	}
}
