using System.IO;
using Talbenor.Domain.Files;

namespace Talbenor.SmartParts.ProgramSupport.USB
{
    public class CreateUSBControlFiles
    {
        //Create autorun.inf & run.bat necessary files so that we can use these files to launch the application off of the USB stick
        public static void Create(string USBDriveLetter)
        {
            // Every path written below is relative to the stick root. They only work if the folder
            // copied to the stick has the same name as the local application data folder.
            string BaseFolder = new DirectoryInfo(FolderHelper.LocalApplicationData).Name;
            // File.CreateText replaces any existing autorun.inf on the stick.
            StreamWriter file = File.CreateText(Path.Combine(USBDriveLetter, "autorun.inf"));
            file.WriteLine("[autorun]");
            file.WriteLine("open=runUSB.bat");
            file.WriteLine("action=Run Talbenor Explorer");
            file.WriteLine(string.Format("icon={0}\\Talbenor.Shell.exe", BaseFolder));
            file.WriteLine("label=Talbenor Explorer");
            file.Close();
            
            file = File.CreateText(Path.Combine(USBDriveLetter, "runUSB.bat"));
            file.WriteLine("echo off");
            //Copy com utilites.dll to System32 if it does not already exist
            file.WriteLine("if not exist %SystemRoot%\\system32\\ComUtilities.dll (");
            //copy file to it
            file.WriteLine(string.Format("copy {0}\\ComUtilities.dll %SystemRoot%\\system32\\ComUtilities.dll", BaseFolder));
            //register copied file.
            file.WriteLine("regsvr32 %SystemRoot%\\system32\\ComUtilities.dll /s");
            file.WriteLine(")");
            //Launch the application
            file.WriteLine(string.Format("{0}\\talbenor.shell.exe", BaseFolder));
            file.Close();            
        }
    }
}
