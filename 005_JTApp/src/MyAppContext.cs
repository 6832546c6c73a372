/*
 * App context type with no additions; MyAppCore builds its platform subclass.
 */
using JTCore;
using JTAppBase;


namespace JTApp
{
	public class MyAppContext : JTAppContext
	{
		public MyAppContext() : base()
		{
		}

	}
}
