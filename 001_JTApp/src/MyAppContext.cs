/*
 * Application context type that the platform-specific context extends.
 */
using JTAppBase;

namespace JTApp
{
    public class MyAppContext : JTAppContext
    {
        public MyAppContext()
        {
        }
    }
}
