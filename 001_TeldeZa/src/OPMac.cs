using System.Net.NetworkInformation;

namespace TeldeZa
{
    /// <summary>
    /// 本机网卡地址
    /// </summary>
    public class OPMac
    {
        /// <summary>
        /// 第一块已启用的非回环网卡的MAC地址，没有时为空串
        /// </summary>
        public string GetMac()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback || ni.OperationalStatus != OperationalStatus.Up) continue;
                string mac = ni.GetPhysicalAddress().ToString();
                if (mac != "") return mac;
            }
            return "";
        }
    }
}
