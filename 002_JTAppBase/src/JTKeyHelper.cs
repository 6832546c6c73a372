/*
 * Key input stub: getKeyState always reports no key pressed, and getKeyStateMask gives a key
 * index's bit, so index 3 gives 8.
 */
using JTCore;

namespace JTAppBase
{
    public class JTKeyHelper : JTObject
    {
        protected JTAppContext appContext_;
        
        public JTKeyHelper(JTAppContext appContext) 
            : base() {
            appContext_ = appContext;
        }

        public virtual int getKeyState() {return 0;}

        public static int getKeyStateMask(int keyIndex) {return 1 << keyIndex;}
    }
}
