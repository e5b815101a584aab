/*
 * Queries WMI for network adapter configurations and returns the MAC address of the first
 * IP-enabled adapter in enumeration order, or an empty string if none qualifies.
 */
using System.Management;
 

namespace Pos_takip_4
{
    public class bilgisayarkod
    {
        public static string MAC()
        {
            using (ManagementClass mc  = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            using (ManagementObjectCollection moc = mc.GetInstances())
            {
                foreach (ManagementObject o in moc)
                {
                    // Each adapter object is disposed after being checked, including the matching
                    // one, but its MAC string has already been read by then.
                    using (o)
                    {
                        if((bool)o["IPEnabled"])
                        {
                            return o["MacAddress"].ToString();
                        }
                    }
                }
            }
            // Reached when the query returns no IP-enabled adapters.
            return string.Empty;
        }
    }
}
