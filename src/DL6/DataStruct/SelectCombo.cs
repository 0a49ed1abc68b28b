/*
 * Static helpers that select list entries by their integer Value, or read the Value back, for
 * combo and list boxes. The selection is cleared first, so a value with no match leaves nothing
 * selected, and -1 is returned when nothing is selected.
 */
using System.Windows.Forms;



namespace DL6.DataStruct
{
	public class SelectCombo
	{
		public static void SelectValue (ComboBox lb, int v)
		{
			lb.SelectedIndex=-1;
			
			// There is no break, so if several items share the value the last one stays selected.
			foreach(ListItem s in lb.Items) 
				if (s.Value==v) lb.SelectedItem=s;
		}
		
		public static void SelectValue (ListBox lb, int v)
	    {
	 	    lb.SelectedIndex=-1;
	        foreach(ListItem s in lb.Items) 
		    if (s.Value==v) 
		    {
			    lb.SelectedItem=s;
			    break;
		    }   
	    }     

	    public static int SelectedValue(ComboBox lb)
	    {
		    ListItem item= (ListItem) lb.SelectedItem;
		    if (item==null) return -1;
		    return item.Value;
	    }

	    public static int SelectedValue(ListBox lb)
	    {
		    ListItem item= (ListItem) lb.SelectedItem;
		    if (item==null) return -1;
		    return item.Value;
	    }

	    public static string SelectedCode(ListBox lb)
	    {
		    CodeItem item= (CodeItem) lb.SelectedItem;
		    if (item==null) return "";
		    return item.code;
	    }
	} 
}
