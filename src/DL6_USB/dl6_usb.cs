using System;
using System.Collections.ObjectModel; // for collection base class
using System.IO;


namespace DL6_USB
{
    #region class dl6_device
    /// <summary>
    /// This class holds all the information used to identify the device. 
    /// It is also used to store open IO instances.
    /// </summary>
    public class dl6_device
    {

        // device identification
        public string devicePath = "";
        public string deviceSN = "";

        // USB identification
        public UInt16 VendorID = 0;
        public UInt16 ProductID = 0;
        public UInt16 VersionNumber = 0;

        // Report description
        public Int16 InputReportByteLen = 0;
        public Int16 OutputReportByteLen = 0;

        // device IO
        public IntPtr DLHandle = new IntPtr();
        public FileStream ReadStream;
        public FileStream WriteStream;

        private bool diagModeFlag = false;
        public bool DiagnosticMode
        {
            get { return diagModeFlag; }
            set { diagModeFlag = value; }
        }
    } // end class dl6_device
    #endregion

    #region class dl6_device_data
    /// <summary>
    /// This class represent the builk data trasfered from one device
    /// </summary>
    public class dl6_device_data
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public dl6_device_data(dl6_device dev, Collection<string> devData)
        {
            dl6 = dev;
            // Keeps the caller's collection itself, not a copy, so records added to it later show
            // up here too.
            records = devData;
        }

        public dl6_device dl6;
        public Collection<string> records;
    } // end class dl6_device_data
    #endregion

    #region class dl6_device_collection
    public class dl6_device_collection : Collection<dl6_device>
    {
        /// <summary>
        /// Returns the first device whose serial matches exactly, using a case-sensitive ordinal
        /// compare, or null if none does. Duplicates after the first are never returned.
        /// </summary>
        public dl6_device LocateLogger(String sn)
        {
            foreach (dl6_device dev in this)
            {
                if (dev.deviceSN == sn)
                    return dev;
            }

            return null;
        } // end Locate Logger

        private Boolean findError = false;
        public Boolean FindError
        {
            get { return findError; }
            set { findError = value; }
        }
    } // end class dl6_device_collection
    #endregion

    #region class dl6_device_data_collection
    /// <summary>
    /// This class represent the builk data trasfered from the 
    /// connected DDL6's on the system
    /// </summary>
    public class dl6_device_data_collection : Collection<dl6_device_data>
    { }
    #endregion

    /// <summary>
    /// Diagnostic mode data
    /// </summary>
    public class dl6_diag
    {

        public double ElecLightLevel;
        public double MagLightLevel;
        public Int32 Win; // window presence
        public Int32 PIR;
        public double TDCap;
        public Int32 ALDGain;

        public dl6_diag()
        {
            ElecLightLevel = 0;
            MagLightLevel = 0;
            Win = 0;
            PIR = 0;
            ALDGain = 0;
            TDCap = 0;
        }

    } // end class dl6_diag
}  // end namespace DL6_USB
