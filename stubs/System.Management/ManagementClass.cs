// Stands in for WMI (System.Management) on machines without it. It answers the one class that
// bilgisayarkod asks for, Win32_NetworkAdapterConfiguration, from this machine's own adapters.
// It holds nothing native, so its Dispose methods have nothing to release.
using System.Collections;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        public ManagementClass(string path)
        {
            if (path != "Win32_NetworkAdapterConfiguration")
            {
                throw new NotSupportedException(path);
            }
        }

        /// <summary>
        /// One object per adapter, loopback left out as WMI has no configuration row for it.
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => new ManagementObject(n))
                .ToArray());
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly ManagementObject[] objects;

        internal ManagementObjectCollection(ManagementObject[] objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly bool ipEnabled;
        private readonly string macAddress;

        internal ManagementObject(NetworkInterface adapter)
        {
            ipEnabled = adapter.OperationalStatus == OperationalStatus.Up
                && adapter.GetIPProperties().UnicastAddresses.Count > 0;
            // WMI's form: six upper-case hex pairs joined by colons.
            macAddress = string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }

        public object this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "IPEnabled": return ipEnabled;
                    case "MacAddress": return macAddress;
                    default: throw new NotSupportedException(propertyName);
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
