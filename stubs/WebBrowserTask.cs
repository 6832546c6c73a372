// Stand-in for the phone's browser, Microsoft.Phone.Tasks.WebBrowserTask. Show() writes the
// address it was given to standard output and opens no connection.
using System;

namespace Microsoft.Phone.Tasks
{
    public class WebBrowserTask
    {
        public string URL { get; set; }

        public void Show()
        {
            Console.WriteLine("WebBrowserTask: " + URL);
        }
    }
}
