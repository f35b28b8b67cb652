using System.Windows.Forms;
using System.Drawing.Design; 
namespace PelreRen.XmlComponent
{
	/// <summary>
	/// the config is between Server Side and Client Side
	/// </summary>
	public abstract class  SheetDef
	{
		protected SheetDef()
		{

		}

		/// <summary>
		/// Each sheet supplies the settings shared by the server and client sides.
		/// </summary>
		public  abstract string SheetType{get; set;}
		public  abstract string OpenMode{get; set;}
		public  abstract string SheetName{get; set;}
		public  abstract string Caption{get; set;}
		/// <summary>
		/// XmlName names the data file and XsdName the schema file for the sheet.
		/// </summary>
		public  abstract string XmlName{get; set;}
		public  abstract string XsdName{get; set;}
        
   }
}
