/*
 * Lists the computer's logical drives for the user to pick from. DiskCollection.Load asks WMI for
 * every Win32_LogicalDisk and turns each result into a LogicalDriveInfo, whose constructor reads
 * the name, serial number, size and description. If the query throws, the ready drives from
 * System.IO.DriveInfo are added instead. Load keeps one entry per name, and lookups by position or
 * name return null when nothing matches. PickName serves as the display text through ToString.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Globalization;

namespace Talbenor.SmartParts.ProgramSupport.USB.DiskInfo
{
    public class DiskCollection : List<LogicalDriveInfo >
    {
       
        /// <summary>
        /// Hides the List indexer rather than overriding it, and is read-only. For example, with
        /// three drives, this[3] and this[-1] give null. Code that holds the object as a
        /// List&lt;LogicalDriveInfo&gt; still gets the base indexer, which throws.
        /// </summary>
        public LogicalDriveInfo this[int i]
        {
            get
            {
                if (i >= this.Count || i < 0) return null;
                else return base[i];
            }
        }

        /// <summary>
        /// A case-insensitive linear search that returns the first entry with that name. Load
        /// relies on it to skip drive names already in the list.
        /// </summary>
        public LogicalDriveInfo this[string drive]
        {
            get
            {
                foreach(LogicalDriveInfo ld in this)
                    if (ld.Name.ToLower() == drive.ToLower())
                        return ld;
                return null;
            }


        }

        /// <summary>
        /// Returns true when the WMI listing finished and false when the DriveInfo fallback ran.
        /// Drives added before a failure stay in the list.
        /// </summary>
        public  bool Load()
        {
            try
            {
                using (ManagementObjectSearcher oms = new ManagementObjectSearcher(new SelectQuery("Select * from Win32_LogicalDisk")))
                {
                    using (ManagementObjectCollection oc = oms.Get())
                    {
                        LogicalDriveInfo ldi;
                        foreach (ManagementObject mo in oc)
                        {
                            ldi = new LogicalDriveInfo(mo, false);
                            if (this[ldi.Name] == null)
                                this.Add(ldi);
                            // Each ManagementObject is disposed once its values have been copied
                            // into the LogicalDriveInfo.
                            mo.Dispose();
                        }
                    }
                }
               
            }
            catch
            {
                // WMI is there on Windows only; elsewhere the mounted drives are listed instead.
                foreach (System.IO.DriveInfo drive in System.IO.DriveInfo.GetDrives())
                    if (drive.IsReady && this[drive.Name] == null)
                        this.Add(new LogicalDriveInfo { Name = drive.Name, Description = drive.DriveType + " Disk", PickName = drive.Name + " " + drive.DriveType + " Disk" });
                // Fallback names come from DriveInfo with a trailing backslash, such as C:\. They
                // do not match WMI-style names such as C: in the name indexer.
                return false;
            }

            return true;
        }
    }

    public class LogicalDriveInfo
    {
        private string _Name;
        private long _Volumeserialnumber;
        private long _Size;
        private bool _Shared;
        private string _Description;
        private string _PickName;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public long Volumeserialnumber
        {
            get { return _Volumeserialnumber; }
            set { _Volumeserialnumber = value; }
        }
        public long Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
        public bool Shared
        {
            get { return _Shared; }
            set { _Shared = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public string PickName
        {
            get { return _PickName; }
            set { _PickName = value; }
        }

        public LogicalDriveInfo()
        {

        }
       

        /// <summary>
        /// Any failure while reading, such as a serial number that is not hex, is swallowed. Fields
        /// set before the failure keep their values, later ones stay at their defaults, and the
        /// finally block still sets Shared.
        /// </summary>
        internal LogicalDriveInfo(ManagementObject mo, bool shared)
        {
            try
            {
                //'Integer","Caption":"Logical volume","Description","FileSystem:"CDFS"|"FAT"|"FAT12"|"FAT16"|"FAT32"|"NTFS,
                //"SupportsFileBasedCompression":"Boolean","VolumeName",
                //"Name":"C:",(name of disk=key to UI)"Integer",
               
                //"Size":["C:","CDROM"]"UInt64"(in bytes!),                              
                //"VolumeSerialNumber":(long 14 digits in HEX),
                //"VolumeSerialNumber":3959827167

                //interpretation: [Name] + [Size] + [VolumeName] - [Description] 
                //                (C:      42 GB      OLD_SPICE   - Removeable Disk)
                string sVal = "";
                if (mo["Name"] != null) sVal = mo["Name"].ToString();
                if (sVal.Length > 0) Name = sVal.ToUpper();
                sVal = "";
                if (mo["Volumeserialnumber"] != null) sVal = mo["Volumeserialnumber"].ToString();
                // The serial number is read as hexadecimal, so the text 1A2B gives 6699.
                if (sVal.Length > 0) Volumeserialnumber = long.Parse(sVal, NumberStyles.HexNumber);
                sVal = "";
                if (mo["Size"] != null) sVal = mo["Size"].ToString();
                if (sVal.Length > 0) Size = long.Parse(sVal);                
                if (mo["Description"] != null) Description = mo["Description"].ToString();
                // For example, Name C: and Description Local Fixed Disk give the pick name "C:
                // Local Fixed Disk".
                PickName = string.Format("{0} {1}", Name, Description);
            }
            catch
            {

            }
            finally
            {
                Shared = shared;
            }

        }

        public override string ToString()
        {
            return PickName;
        }
    }
}
