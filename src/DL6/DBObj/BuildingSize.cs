/*
 * Holds a building size as an ID and name pair; the parameterless constructor leaves ID 0 and an
 * empty name.
 */
namespace DL6.DBObj
{
    public class BuildingSize
    {
        int id = 0;
		string name = string.Empty;
		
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

		#endregion

		public BuildingSize()
		{
			id = 0;
			name = "";
		}
		
		public BuildingSize(int sizeID, string sizeName)
		{
			id = sizeID; 
			name = sizeName;
		}
    }
}
