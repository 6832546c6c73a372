// Stand-in for Silverlight's System.Net.HttpUtility; UrlEncode hands on to System.Net.WebUtility.
namespace System.Net
{
    public static class HttpUtility
    {
        public static string UrlEncode(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}
