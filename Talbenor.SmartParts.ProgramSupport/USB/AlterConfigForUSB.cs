/*
 * Rewrites two appSettings in the configuration of the Talbenor.Shell.exe copied onto a drive.
 * BaseInstallFolder becomes empty, and AllowInternetUse takes the flag as "True" or "False".
 */
using System.Collections.Generic;
using System.IO;
using Talbenor.Domain.Files;
using System.Configuration;

namespace Talbenor.SmartParts.ProgramSupport.USB
{
    public class AlterConfigForUSB
    {
        /// <summary>
        /// Does nothing unless the Talbenor folder and the copied Talbenor.Shell.exe exist on
        /// the drive.
        /// </summary>
        public static void Alter(string DriveLetter, bool AllowInternetUse)
        {
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(DriveLetter, "Talbenor"));
            if (!dir.Exists) return;
            //Get Base Install Folder
            string BaseFolder = new DirectoryInfo(FolderHelper.LocalApplicationData).Name;
            string Config = Path.Combine(DriveLetter, BaseFolder);
            Config = Path.Combine(Config, "Talbenor.Shell.exe");
            if (File.Exists(Config))
            {

                Configuration c = ConfigurationManager.OpenExeConfiguration(Config);
                // Removing the key first makes it hold only the new value, whether or not it
                // existed before.
                c.AppSettings.Settings.Remove("BaseInstallFolder");
                c.AppSettings.Settings.Add("BaseInstallFolder", "");
                c.AppSettings.Settings.Remove("AllowInternetUse");
                c.AppSettings.Settings.Add("AllowInternetUse", AllowInternetUse.ToString());
                c.Save(ConfigurationSaveMode.Modified);
            }


        }
    }
}
