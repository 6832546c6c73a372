// Stand-in for the phone's message box, Microsoft.Xna.Framework.GamerServices.Guide, which
// MonoGame DesktopGL lacks. It writes the title, the text and the button labels to standard
// output and returns at once; no callback is called.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        None,
        Alert,
        Error,
        Warning,
    }

    public static class Guide
    {
        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine("MessageBox: " + title + "\n" + text + "\n[" + string.Join("] [", buttons) + "]");
            return null;
        }
    }
}
