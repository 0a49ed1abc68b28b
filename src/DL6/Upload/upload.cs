using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using DL6.Err;

namespace DL6.Upload
{
    #region class Upload
    class Upload
    {
        /// <summary>
        /// A single shared instance read by encryptedKey. Its Key must be set before OpenReportsWin
        /// is called.
        /// </summary>
        public static typContractor tyContractor = new typContractor();
        private static string ASPURL;
        private static string rptURL;
        private static string regURL;
        private static string phone;
        private static string fax;
        private static string email;
        private static string version;
        private static int loginAttempt;
        private static string oldLoc;

        // SMTP Connection Data
        private static string from_email;
        private static string to_email;
        private static string emailServer;
        private static int emailPort;
        private static string proxyUsr;
        private static string proxyPwd;

        /// <summary>
        /// Sized 100, but only the first 60 entries are filled.
        /// </summary>
        private static string[] gtLineIn = new string[100];
        private static bool cfgLoad = false;

        private static bool lim = false;

        #region Reports
        public static void OpenReportsWin()
        {
            // Get encrypted string
            String urlGuid = encryptedKey();
            // Unlike the ASP pages URL, the reports URL gets no separator added when the config is
            // read, so the configured value must end with one.
            String strComplete = urlToRptPage + "Reports.aspx?data=" + urlGuid; // URL

            ProcessStartInfo sInfo = new ProcessStartInfo(strComplete);
            sInfo.UseShellExecute = true;
            sInfo.Verb = "open";

            Program.Open(sInfo);
        }
        #endregion


        /// <summary>
        /// Builds the token passed to the reports page from tyContractor.Key, which must hold an
        /// integer string or int.Parse throws. Example: Key "1234" at second 10 gives 1234 * 35 =
        /// 43190, padded to "00043190". The prefix 45 makes "4500043190", and the checksum
        /// 45+00+04+31+90 = 170 gives "1704500043190".
        /// </summary>
        private static string encryptedKey()
        {
            string key = tyContractor.Key;
            int iKey = int.Parse(key);

            int secs = System.DateTime.Now.Second;
            secs = secs + 25;
            // Get the current second, and add 25
            // This will be used to increment the tyContractor.key to represent the token
            iKey = iKey * secs;
            key = iKey.ToString();

            // add zeros to pad string
            while (key.Length < 8)
                key = "0" + key;

            // adding a number from 35-94 in front, used for checksum
            secs = secs + 10;
            // make String
            key = secs.ToString() + key;

            // Sums the first ten characters as five two-digit numbers: the two-digit prefix plus
            // the first eight digits of the padded product. Any digits past eight are not covered.
            // The sum runs from 0 to 495, so its length varies.
            int check = 0;

            for (int i = 0; i < 5; i++ )
                check += int.Parse(key.Substring(i * 2, 2));

            // make string
            key = check.ToString() + key;
            // done
            return key;
        }
        #region Properties - Boundary Layer

        /// <summary>
        /// This is the URL from the configuration
        /// </summary>
        public static string gtURLToASPPages
        {
            // Every getter loads the config on first use. Setters only write the field and never
            // set cfgLoad, so a value set before the first read is overwritten when the file is
            // then loaded.
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return ASPURL;
            }
            set
            {
                ASPURL = value;
            }
        }

        /// <summary>
        /// This is the url to the reports from the configuration
        /// </summary>
        public static string urlToRptPage
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return rptURL;
            }
            set
            {
                rptURL = value;
            }
        }

        /// <summary>
        /// This is the url for the registration from the configuration
        /// </summary>
        public static string gtRegistrationURLcfg
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return regURL;
            }
            set
            {
                regURL = value;
            }
        }

        /// <summary>
        /// This is the Phone number from the configuration
        /// </summary>
        public static string gtPhoneNumber
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return phone;
            }
            set
            {
                phone = value;
            }
        }

        /// <summary>
        /// This is the Fax number from the configuration
        /// </summary>
        public static string gtFaxNumber
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return fax;
            }
            set
            {
                fax = value;
            }
        }

        /// <summary>
        /// This is the Email address from the configuration
        /// </summary>
        public static string gtEmailAddress
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return email;
            }
            set
            {
                email = value;
            }
        }

        /// <summary>
        /// This is the Software version
        /// </summary>
        public static string gtVersion
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return version;
            }
            set
            {
                version = value;
            }
        }

        /// <summary>
        /// This is the login attempts count
        /// </summary>
        public static int giLoginAttempt
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return loginAttempt;
            }
            set
            {
                loginAttempt = value;
            }
        }

        /// <summary>
        /// This is the limited from the configuration
        /// </summary>
        public static bool limited
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return lim;
            }
            set
            {
                lim = value;
            }
        }



        /// <summary>
        /// This is the old data location from the configuration
        /// </summary>
        public static string oldDataLoc
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return oldLoc;
            }
            set
            {
                oldLoc = value;
            }
        }



        /// <summary>
        /// This is the From Email address from the configuration
        /// </summary>
        public static string fromEmail
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return from_email;
            }
            set
            {
                from_email = value;
            }
        }

        /// <summary>
        /// This is the Email address to send to from the configuration
        /// </summary>
        public static string toEmail
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return to_email;
            }
            set
            {
                to_email = value;
            }
        }

        /// <summary>
        /// This is the SMTP server to use from the configuration
        /// </summary>
        public static string emailSrvr
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return emailServer;
            }
            set
            {
                emailServer = value;
            }
        }

        /// <summary>
        /// This is the SMTP Server Port to use from the configuration
        /// </summary>
        public static int port
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return emailPort;
            }
            set
            {
                emailPort = value;
            }
        }

        /// <summary>
        /// This is the web proxy user name to use from the configuration
        /// </summary>
        public static string proxyUser
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return proxyUsr;
            }
            set
            {
                proxyUsr = value;
            }
        }

        /// <summary>
        /// This is the web proxy password to use from the configuration
        /// </summary>
        public static string proxyPassword
        {
            get
            {
                if (!cfgLoad)
                    ReadUploadConfig();
                return proxyPwd;
            }
            set
            {
                proxyPwd = value;
            }
        }


        #endregion

        #region Configuration, etc

        /// <summary>
        /// This method reads the upload configuration file.
        /// </summary>
        public static bool ReadUploadConfig()
        {
            // Reads the first 60 lines of the file. Indexes are zero-based, so gtLineIn[20] is the
            // 21st line. A shorter file leaves nulls, and a null URL line throws on EndsWith.
            try
            {
                if (!cfgLoad)
                {
                    StreamReader srFileIn;
                    string startupPath;

                    startupPath = System.Windows.Forms.Application.StartupPath;

                    srFileIn = new StreamReader(startupPath + "\\MilaRix1.cfg");

                    for (int i = 0; i < 60; i++)
                        gtLineIn[i] = srFileIn.ReadLine();

                    srFileIn.Close();

                    //Url to the ASP Pages
                    String pagesUrl = gtLineIn[20];

                    // Either slash counts as a terminator; otherwise "/" is appended so that page
                    // names can be joined on directly.
                    if (!(pagesUrl.EndsWith("/") || pagesUrl.EndsWith("\\")))
                        pagesUrl += "/";

                    // Assigning through the setter writes the field without triggering another
                    // load.
                    gtURLToASPPages = pagesUrl;
                    // Url to the report page
                    urlToRptPage = gtLineIn[21];
                    // Url for Registration
                    gtRegistrationURLcfg = gtLineIn[22];

                    // Phone, Fax, Email
                    gtPhoneNumber = gtLineIn[30];
                    gtFaxNumber = gtLineIn[31];
                    gtEmailAddress = gtLineIn[32];

                    // Only the exact text "1" turns limited on; any other value leaves it as it
                    // was.
                    if (gtLineIn[40] == "1")
                        limited = true;
                    
                    // Old data directory
                    oldDataLoc = gtLineIn[41];

                    // Leads
                    fromEmail = gtLineIn[42];
                    toEmail = gtLineIn[43];
                    emailSrvr = gtLineIn[44];

                    // A port line that is not an integer throws here and fails the whole load,
                    // even though the earlier lines were already read.
                    port = int.Parse(gtLineIn[45]);
                    proxyUsr = gtLineIn[46];
                    proxyPwd = gtLineIn[47];


                    //version
                    gtVersion = Application.ProductVersion;

                    // This is set last, so any exception above leaves it false and the next
                    // property read tries the whole load again. Fields assigned before the failure
                    // keep their values.
                    cfgLoad = true;
                }

                return (true);
            }
            catch (Exception e)
            {
                ErrorLog.LogErr(e);

                // Getters ignore this result, so after a failed load they return whatever the
                // fields hold: null, or 0 when nothing was read.
                return (false);
            }
        } // end ReadUploadConfig

        #endregion
    }  // end class Upload
    #endregion

    #region typContractor
    /// <summary>
    /// A plain holder of contractor fields, all of which start null. Key feeds Upload.encryptedKey
    /// and so must be an integer string.
    /// </summary>
    class typContractor
    {
        public string Valid
        {
            get { return ttValid; }
            set { ttValid = value; }
        }
        public string Key
        {
            get { return ttKey; }
            set { ttKey = value; }
        }
        public string LastName
        {
            get { return ttLastName; }
            set { ttLastName = value; }
        }
        public string FirstName
        {
            get { return ttFirstName; }
            set { ttFirstName = value; }
        }
        public string UserName
        {
            get { return ttUserName; }
            set { ttUserName = value; }
        }
        public string Company
        {
            get { return ttCompany; }
            set { ttCompany = value; }
        }
        public string Address1
        {
            get { return ttAddress1; }
            set { ttAddress1 = value; }
        }
        public string Address2
        {
            get { return ttAddress2; }
            set { ttAddress2 = value; }
        }
        public string City
        {
            get { return ttCity; }
            set { ttCity = value; }
        }
        public string State
        {
            get { return ttState; }
            set { ttState = value; }
        }
        public string ZipCode
        {
            get { return ttZipCode; }
            set { ttZipCode = value; }
        }
        public string Phone
        {
            get { return ttPhone; }
            set { ttPhone = value; }
        }
        public string Fax
        {
            get { return ttFax; }
            set { ttFax = value; }
        }
        public string Email
        {
            get { return ttEmail; }
            set { ttEmail = value; }
        }
        public string Status
        {
            get { return ttStatus; }
            set { ttStatus = value; }
        }

        // Instance Vars...
        private string ttValid;
        private string ttKey;
        private string ttLastName;
        private string ttFirstName;
        private string ttUserName;
        private string ttCompany;
        private string ttAddress1;
        private string ttAddress2;
        private string ttCity;
        private string ttState;
        private string ttZipCode;
        private string ttPhone;
        private string ttFax;
        private string ttEmail;
        private string ttStatus;
    } // end typContractor
    #endregion
}
