/*
 * Describes one job: its company and project, the dates a logger was installed and removed, its
 * building type and size, a shift count and a ServerJobID. Desc and JobListing are read-only
 * strings rebuilt from the current field values each time they are read. The constructor fills
 * every field, so a new Job never has null building objects or null names.
 */
using System;


namespace DL6.DBObj
{
    public class Job
    {
        int jobID = 0;
        int companyId = 0;
        string companyName = String.Empty;
        string projectName = String.Empty;
        DateTime dateInstalled = DateTime.Today;
        DateTime dateRemoved = DateTime.Today.AddMinutes(1);
        BuildingType buildingType = new BuildingType();
        BuildingSize buildingSize = new BuildingSize();
        int numShifts = 1;
        int serverJobID = 0;

        #region Gets and Sets
		public int JobID
		{
			get{return jobID;}
			set{jobID = value;}
		}

        public int CompanyID
        {
            get { return companyId; }
            set { companyId = value; }
        }

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        /// <summary>
        /// Joins the two names with a single space, so with both empty it yields one space.
        /// </summary>
        public string Desc 
        {
            get { return CompanyName + " " + ProjectName; }
        }

        public DateTime DateInstalled
		{
			get{return dateInstalled;}
			set{dateInstalled = value;}
		}
		
		public DateTime DateRemoved
		{
			get{return dateRemoved;}
			set{dateRemoved = value;}
		}
		
		public BuildingType BuildingType
		{
			get{return buildingType;}
			set{buildingType = value;}
		}
		
		public BuildingSize BuildingSize
		{
			get{return buildingSize;}
			set{buildingSize = value;}
		}
		
		public int NumShifts
		{
			get{return numShifts;}
			set{numShifts = value;}
		}

		public int ServerJobID
		{
			get{return serverJobID;}
			set{serverJobID = value;}
		}
        #endregion

		public Job()
		{
            jobID = 0;
            companyName = "";
            projectName = "";
            // These replace the field initialisers' midnight-today values with the current time,
            // leaving DateRemoved about one minute after DateInstalled.
            dateInstalled = System.DateTime.Now;
            dateRemoved = System.DateTime.Now.AddMinutes(1);
            buildingType = new BuildingType();
            buildingSize = new BuildingSize();
            numShifts = 1;
            serverJobID = 0;
		}

        /// <summary>
        /// Formats as Company/Project (installed-removed), using the current culture's short date
        /// format; company A and project B give "A/B (d1-d2)".
        /// </summary>
        public string JobListing
        {
            get {return CompanyName + "/" + ProjectName + " (" +
                     DateInstalled.ToShortDateString() + "-" + 
                     DateRemoved.ToShortDateString() + ")"; }
        }
    }
}
