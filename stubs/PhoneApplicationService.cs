// Stand-in for Microsoft.Phone.Shell.PhoneApplicationService: the idle detection mode only holds
// what it is set to, since a desktop has no phone sleep to prevent.
namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled,
    }

    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; } = new PhoneApplicationService();

        public IdleDetectionMode UserIdleDetectionMode { get; set; }
    }
}
