// Stand-in for the phone device, Microsoft.Phone.Info.DeviceExtendedProperties: it reports no
// properties.
namespace Microsoft.Phone.Info
{
    public static class DeviceExtendedProperties
    {
        public static bool TryGetValue(string propertyName, out object propertyValue)
        {
            propertyValue = null;
            return false;
        }
    }
}
