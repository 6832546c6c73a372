/*
 * Platform context that MyAppCore.newAppContext instantiates; adds nothing of its own.
 */
using JTCore;

namespace JTApp
{
	public class MyAppContext_WinPhone : MyAppContext
	{
		public MyAppContext_WinPhone() : base()
		{
		}
		
	}
}
