/*
 * Tests connectivity by resolving a host name through DNS, returning false without any lookup when
 * Config disallows internet use.
 */
using System.Net;
using System.Windows;
using System.Windows.Forms;
using Talbenor.Common.Configuration;

namespace Talbenor.Common.Tools
{
    public class OnLineCheck
    {
        public static bool IsOnline()
        {
            // Defaults to google
            return GetHostEntry(Config.OnLineCheckHost);
        }

        public static bool IsOnline(string domain)
        {
            return GetHostEntry(domain);
        }

        public static bool GetHostEntry(string address)
        {
            if (!Config.AllowInternetUse)
                return false;

            try
            {
                // Success means only that the name resolved, not that the host answers; any
                // exception, including one for a null or unknown name, gives false.
                Dns.GetHostEntry(address);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
