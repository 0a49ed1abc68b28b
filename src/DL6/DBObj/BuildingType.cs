/*
 * Holds a building type: an ID, a name, a code and a Fixed flag, each exposed as a plain
 * read-write property.
 */
namespace DL6.DBObj
{
    public class BuildingType
    {
        int id = 0;
		string name = string.Empty;
        bool fix = false;
        string cd;

        #region gets and sets
		public int ID
		{
			get{return id;}
			set{id = value;}
		}

		public string Name
		{
			get{return name;}
			set{name = value;}
		}

        public string code
        {
            get { return cd; }
            set { cd = value; }
        }

        public bool Fixed
		{
			get{return fix;}
			set{fix = value;}
		}
		#endregion

        /// <summary>
        /// Leaves the code field at its default of null, unlike name, so readers of code must allow
        /// for null.
        /// </summary>
        public BuildingType()
        {
            id = 0;
            name = "";
        }
        
        public BuildingType(int buildingID, string buildingName, bool f, string bldCode)
        {
            id = buildingID;
            name = buildingName;
            cd = bldCode;
            fix = f;
        }

    }
}
