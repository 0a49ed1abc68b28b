/*
 * Plain mutable records for a logger system, holding device settings, parsed readings, area
 * categories and utility rate schedules. DataLogger describes one logger: its site settings, a
 * nullable usage window and a clock shift that ShiftTime folds into signed minutes. LoggerGroup
 * holds group-level settings and can take most of them from a DataLogger through Copy. LoggerData
 * builds one reading from a comma-separated line and records parse failures in an error code
 * rather than throwing. LoggerDataScope is a read-only pair of first and last dates with a flag
 * for whether any data exists.
 */
using System;

namespace DL6.DBObj
{
    /// <summary>
    /// The constructor gives every reference field a value, so Group and AreaType start as fresh
    /// default objects rather than null.
    /// </summary>
    public class DataLogger
    {
        private int id;
        private string serialNumber;
        private string roomLocation;
        private AreaType areaType;
        private int delay;
        private int exWattage;
        private int retWattage;
        /// <summary>
        /// These four nullable dates start as null, because the constructor never assigns them.
        /// </summary>
        private DateTime? start;
        private DateTime? end;
        private DateTime? startUse;
        private DateTime? endUse;
        private LoggerGroup group;
        /// <summary>
        /// days, hr, mn and addshift together make up the clock shift that ShiftTime combines.
        /// </summary>
        private int days;
        private int hr;
        private int mn;
        private bool addshift;
        private DateTime loggerDate;
        private DateTime systemDate;
        /// <summary>
        /// Starts false, so a new logger is included unless Exclude is set.
        /// </summary>
        private bool exc = false;

        public int DataLoggerID
        {
            get { return id; }
            set { id = value; }
        }
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        public string RoomLocation
        {
            get { return roomLocation; }
            set { roomLocation = value; }
        }
        public AreaType AreaType
        {
            get { return areaType; }
            set { areaType = value; }
        }
        public int Delay
        {
            get { return delay; }
            set { delay = value; }
        }
        public int ExistingWattage
        {
            get { return exWattage; }
            set { exWattage = value; }
        }
        public int RetrofitWattage
        {
            get { return retWattage; }
            set { retWattage = value; }
        }
        public DateTime? StartDate
        {
            get { return start; }
            set { start = value; }
        }
        public DateTime? EndDate
        {
            get { return end; }
            set { end = value; }
        }
        public DateTime? StartUsing
        {
            get { return startUse; }
            set { startUse = value; }
        }
        public DateTime? EndUsing
        {
            get { return endUse; }
            set { endUse = value; }
        }
        public int ShiftDays
        {
            get { return days; }
            set { days = value; }
        }
        public int ShiftHours
        {
            get { return hr; }
            set { hr = value; }
        }
        public int ShiftMinutes
        {
            get { return mn; }
            set { mn = value; }
        }
        public bool ShiftAdd
        {
            get { return addshift; }
            set { addshift = value; }
        }
        /// <summary>
        /// Returns the shift as total minutes, negative when ShiftAdd is false. For example, days
        /// 1, hr 2, mn 30 gives 30 + 120 + 1440 = 1590, or -1590 with ShiftAdd false. The parts are
        /// not range-checked, so hours above 23 or negative parts go straight into the sum.
        /// </summary>
        public int ShiftTime
        {
            get
            {
                int k = mn + (hr * 60) + (days * 24 * 60);
                // With the default addshift of true the result stays positive.
                if (!addshift)
                    k *= -1;
                return k;
            }
        }
        public LoggerGroup Group
        {
            get { return group; }
            set { group = value; }
        }
        public DateTime LoggerDate
        {
            get { return loggerDate; }
            set { loggerDate = value; }
        }
        public DateTime SystemDate
        {
            get { return systemDate; }
            set { systemDate = value; }
        }
        public bool Exclude
        {
            get { return exc; }
            set { exc = value; }
        }

        /// <summary>
        /// Defaults: delay 10, both wattages 100, a zero additive shift, and both dates set to the
        /// local time at construction.
        /// </summary>
        public DataLogger()
        {
            serialNumber = "";
            roomLocation = "";
            areaType = new AreaType();
            delay = 10;
            exWattage = 100;
            retWattage = 100;
            days = 0;
            hr = 0;
            mn = 0;
            addshift = true;
            group = new LoggerGroup();
            loggerDate = DateTime.Now;
            systemDate = DateTime.Now;
        }
    }
    /// <summary>
    /// Read-only after construction; the two constructors decide whether dates are present.
    /// </summary>
    public class LoggerDataScope
    {
        private bool exists;
        private DateTime first;
        private DateTime last;

        /// <summary>
        /// With no data, firstDate and lastDate keep the DateTime default, DateTime.MinValue, so
        /// callers should check dataExists first.
        /// </summary>
        public LoggerDataScope()
        {
            exists = false;
        }
        /// <summary>
        /// The dates are stored as given, with no check that sd comes before ed.
        /// </summary>
        public LoggerDataScope(DateTime sd, DateTime ed)
        {
            exists = true;
            first = sd;
            last = ed;
        }

        public bool dataExists
        {
            get { return exists; }
        }
        public DateTime firstDate
        {
            get { return first; }
        }
        public DateTime lastDate
        {
            get { return last; }
        }
    }
    /// <summary>
    /// One reading: a timestamp with light and occupancy values, built either empty or by parsing a
    /// text line.
    /// </summary>
    public class LoggerData
    {
        private int memId;
        private DateTime dateAndTime;
        private int occ;
        private int light;
        public int MemoryId
        {
            get { return memId; }
            set { memId = value; }
        }
        public DateTime DateAndTime
        {
            get { return dateAndTime; }
            set { dateAndTime = value; }
        }
        public int Occupancy
        {
            get { return occ; }
            set { occ = value; }
        }
        public int Light
        {
            get { return light; }
            set { light = value; }
        }
        /// <summary>
        /// error and Error share one value: 0 when parsing succeeded (or the empty constructor was
        /// used), -1 when any field failed to parse, -2 when an exception stopped parsing.
        /// </summary>
        public int error;
        public int Error
        {
            get { return error; }
        }

        public LoggerData()
        {
            dateAndTime = DateTime.MinValue;
            light = 0;
            occ = 0;
        }

        /// <summary>
        /// Splits on commas and reads field 1 as the timestamp, field 2 as light and field 3 as
        /// occupancy; field 0 and any fields after 3 are ignored, and memId is not set. For
        /// example, "7,&lt;time&gt;,340,1" gives light 340 and occupancy 1. DateTime.TryParse
        /// follows the current culture.
        /// </summary>
        public LoggerData(string data)
        {
            error = 0;
            try
            {
                var arr = data.Split(',');

                // Each check runs on its own, so a failed field sets -1 and later successes do not
                // reset it; a failed TryParse leaves that field at 0 or DateTime.MinValue.
                if (!DateTime.TryParse(arr[1], out dateAndTime))
                    error = -1;
                if (!Int32.TryParse(arr[2], out light))
                    error = -1;
                if (!Int32.TryParse(arr[3], out occ))
                    error = -1;
            }
            catch (Exception) {
                // A line with fewer than four fields or a null string ends up here; fields parsed
                // before the failing index keep their values.
                error = -2; 
            }
        }
    }
    /// <summary>
    /// Group-level settings that mirror a logger's location, area type, delay and wattages, plus
    /// install and removal dates and a server id.
    /// </summary>
    public class LoggerGroup
    {
        private int id;
        private string name;
        private string leader;
        private string location;
        private AreaType areaType;
        private int delay;
        private int existingWattage;
        private int retrofitWattage;
        private DateTime install;
        private DateTime remove;
        private int srvr;

        public int GroupID
        {
            get { return id; }
            set { id = value; }
        }
        public string GroupName
        {
            get { return name; }
            set { name = value; }
        }
        public string Leader
        {
            get { return leader; }
            set { leader = value; }
        }
        public string Location
        {
            get { return location; }
            set { location = value; }
        }
        public AreaType AreaType
        {
            get { return areaType; }
            set { areaType = value; }
        }
        public int Delay
        {
            get { return delay; }
            set { delay = value; }
        }
        public int ExistingWattage
        {
            get { return existingWattage; }
            set { existingWattage = value; }
        }
        public int RetrofitWattage
        {
            get { return retrofitWattage; }
            set { retrofitWattage = value; }
        }
        public DateTime InstallDate
        {
            get { return install; }
            set { install = value; }
        }
        public DateTime RemovedDate
        {
            get { return remove; }
            set { remove = value; }
        }
        public int ServerId
        {
            get { return srvr; }
            set { srvr = value; }
        }

        /// <summary>
        /// Unlike DataLogger, both wattages default to 0 here; install and remove both start at the
        /// current local time.
        /// </summary>
        public LoggerGroup()
        {
            id = 0;
            name = "";
            leader = "";
            location = "";
            areaType = new AreaType();
            delay = 10;
            existingWattage = 0;
            retrofitWattage = 0;
            install = DateTime.Now;
            remove = DateTime.Now;
            srvr = 0;
        }

        /// <summary>
        /// Overwrites this group's settings from one logger and leaves id, name, install and remove
        /// unchanged. The logger's serial number goes into leader, and the AreaType object is
        /// shared rather than cloned, so later changes to it show through both objects.
        /// </summary>
        public void Copy(DataLogger logger)
        {
            leader = logger.SerialNumber;
            location = logger.RoomLocation;
            areaType = logger.AreaType;
            delay = logger.Delay;
            existingWattage = logger.ExistingWattage;
            retrofitWattage = logger.RetrofitWattage;
            // Reading the private id of another LoggerGroup works because access is checked per
            // class. A null logger.Group throws here, after the earlier fields have already been
            // overwritten.
            srvr = logger.Group.id;
        }
    }
    /// <summary>
    /// An area category with an id, name, code and a Fixed flag; the empty constructor gives id 0,
    /// empty strings and false.
    /// </summary>
    public class AreaType
    {
        private int id;
        private string name;
        private string code;
        private bool fix;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        public bool Fixed
        {
            get { return fix; }
            set { fix = value; }
        }

        public AreaType()
        {
            id = 0;
            name = "";
            code = "";
            fix = false;
        }

        public AreaType(int areaID, string areaName, string areaCode, bool f)
        {
            id = areaID;
            name = areaName;
            code = areaCode;
            fix = f;
        }
    }
    /// <summary>
    /// The constructor never assigns companyName, so it stays null, while both standard flags start
    /// true.
    /// </summary>
    public class UtilityScheme
    {
        private int id;
        private int companyID;
        private string companyName;
        private bool standardCmpny;
        private string scheduleName;
        private bool standard;

        public int SchemeID
        {
            get { return id; }
            set { id = value; }
        }
        public int CompanyID
        {
            get { return companyID; }
            set { companyID = value; }
        }
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }
        public bool standardCompany
        {
            get { return standardCmpny; }
            set { standardCmpny = value; }
        }
        public string ScheduleName
        {
            get { return scheduleName; }
            set { scheduleName = value; }
        }
        public bool StandardRate
        {
            get { return standard; }
            set { standard = value; }
        }

        public UtilityScheme()
        {
            id = 0;
            companyID = 0;
            standardCmpny = true;
            scheduleName = "";
            standard = true;
        }
    }
    /// <summary>
    /// An id and name pair; the empty constructor gives 0 and an empty string.
    /// </summary>
    public class RateType
    {
        private int id;
        private string name;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public RateType()
        {
            id = 0;
            name = "";
        }

        public RateType(int typeID, string typeName)
        {
            id = typeID;
            name = typeName;
        }
    }
    /// <summary>
    /// The numeric rate type lives in an int property named RateType, which is separate from the
    /// RateType class. Each weekday has its own DateTime value.
    /// </summary>
    public class RateData
    {
        private int rateID;
        private string rateStr;
        private int rateType;
        private float consumptionRate;
        private float demandRate;
        private DateTime sun;
        private DateTime mon;
        private DateTime tue;
        private DateTime wed;
        private DateTime thur;
        private DateTime fri;
        private DateTime sat;

        public int RateID
        {
            get { return rateID; }
            set { rateID = value; }
        }
        public string RateString
        {
            get { return rateStr; }
            set { rateStr = value; }
        }
        public int RateType
        {
            get { return rateType; }
            set { rateType = value; }
        }
        public float ConsumptionRate
        {
            get { return consumptionRate; }
            set { consumptionRate = value; }
        }
        public float DemandRate
        {
            get { return demandRate; }
            set { demandRate = value; }
        }
        public DateTime Sunday
        {
            get { return sun; }
            set { sun = value; }
        }
        public DateTime Monday
        {
            get { return mon; }
            set { mon = value; }
        }
        public DateTime Tuesday
        {
            get { return tue; }
            set { tue = value; }
        }
        public DateTime Wednesday
        {
            get { return wed; }
            set { wed = value; }
        }
        public DateTime Thursday
        {
            get { return thur; }
            set { thur = value; }
        }
        public DateTime Friday
        {
            get { return fri; }
            set { fri = value; }
        }
        public DateTime Saturday
        {
            get { return sat; }
            set { sat = value; }
        }

        public RateData()
        {
            rateID = 0;
            rateType = 1;
            consumptionRate = 0.1f;
            demandRate = 0.1f;
            // The chained assignment sets all seven weekday values to DateTime.MinValue.
            sun = mon = tue = wed = thur = fri = sat = DateTime.MinValue;
        }

        /// <summary>
        /// Copies every field from another instance; the string is shared by reference. A null
        /// argument throws on the first read, before any field has changed.
        /// </summary>
        public void Copy(RateData newRateData)
        {
            rateID = newRateData.RateID;
            rateStr = newRateData.RateString;
            rateType = newRateData.RateType;
            consumptionRate = newRateData.ConsumptionRate;
            demandRate = newRateData.DemandRate;

            sun = newRateData.Sunday;
            mon = newRateData.Monday;
            tue = newRateData.Tuesday;
            wed = newRateData.Wednesday;
            thur = newRateData.Thursday;
            fri = newRateData.Friday;
            sat = newRateData.Saturday;
        }
    }
}
