namespace JTApp
{
	using JTCore;

	/// <summary>
	/// Abstract base of a 'task'.
	/// </summary>
	public abstract class TaskBase : JTObject
	{
		/// <summary>
		/// False until init runs, so a freshly added task is idle and neither ticked nor rendered.
		/// </summary>
		private bool enable_;

		/// <summary>
		/// Called each tick.
		/// </summary>
		public virtual void tick() {}

		/// <summary>
		/// Called each render.
		/// </summary>
		public virtual void render() {}

		/// <summary>
		/// Initializes this task, called when used.
		/// </summary>
		public virtual void init()
		{
			enable_ = true;
		}

		/// <summary>
		/// Disposes this task, called when no used.
		/// </summary>
		public virtual void dispose()
		{
			enable_ = false;
		}

		/// <summary>
		/// Returns true if this task is enabled.
		/// </summary>
		public bool isEnable()
		{
			return enable_;
		}

		#region TaskBase static members

		/// <summary>
		/// Ticks all tasks.
		/// </summary>
		/// <param name="list">Task list.</param>
		public static void tickAll(JTArrayList<TaskBase> list)
		{
			// Tasks are ticked in list order; a task enabled during this pass is ticked in the
			// same pass if it sits later in the list.
			int n = list.size();
			for (int i = 0; i < n; i++) {
				TaskBase task = list.get(i);
				if (task.enable_) {
					task.tick();
				}
			}
		}

		/// <summary>
		/// Renders all tasks.
		/// </summary>
		/// <param name="list">Task list.</param>
		public static void renderAll(JTArrayList<TaskBase> list)
		{
			int n = list.size();
			for (int i = 0; i < n; i++) {
				TaskBase task = list.get(i);
				if (task.enable_) {
					task.render();
				}
			}
		}

		/// <summary>
		/// Gets the idle task.
		/// </summary>
		public static TaskBase getIdleTask(JTArrayList<TaskBase> list)
		{
			// Returns the first disabled task, so a pool never grows; returns null when every task
			// is in use, and callers must check for that.
			int n = list.size();
			for (int i = 0; i < n; i++) {
				TaskBase task = list.get(i);
				if (!task.enable_) {
					return task;
				}
			}
			return null;
		}

		#endregion
	}
}
