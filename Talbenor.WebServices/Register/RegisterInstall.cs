using System;
using System.Collections.Specialized;
using System.Net;
using System.Reflection;
using Talbenor.Common.Configuration;
using Talbenor.Common.Tools;

namespace Talbenor.WebServices.Register
{
    public class RegisterInstall
    {
        /// <summary>
        /// Tells the server, at the RegisterInstallURL setting, that this install started, with the
        /// program version and the operating system. Does nothing when offline; a failed call
        /// throws.
        /// </summary>
        public static void DoRegister()
        {
            if (!OnLineCheck.IsOnline())
                return;

            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            NameValueCollection values = new NameValueCollection();
            values.Add("version", asm.GetName().Version.ToString());
            values.Add("os", Environment.OSVersion.ToString());
            using (WebClient wc = new WebClient())
            {
                wc.UploadValues(Config.RegisterInstallURL, values);
            }
        }
    }
}
