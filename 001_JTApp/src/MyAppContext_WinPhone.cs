/*
 * Windows Phone context, created by MyAppCore.newAppContext.
 */
using JTCore;
using JTAppBase;
using JTApp;

namespace JTApp
{
    public class MyAppContext_WinPhone: MyAppContext
    {
        public MyAppContext_WinPhone()
        {
        }
    }
}
