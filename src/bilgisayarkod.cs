using System.Management;
 

namespace Pos_takip_4
{
    public class bilgisayarkod
    {
        public static string MAC()
        {
            ManagementClass mc  = new ManagementClass("Win32_NetworkAdapterConfiguration");
            
            foreach (ManagementObject o in mc.GetInstances())
            {
                // The cast assumes IPEnabled is never null; adapters are visited in WMI
                // enumeration order, so "first" depends on that order.
                if((bool)o["IPEnabled"]==true )
                {
                    return o["MacAddress"].ToString();
                }
            }
            // An empty string means no adapter has IP enabled.
            return string.Empty;
        }
    }
}
