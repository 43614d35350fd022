/*
 * Holds the file header record. Cargar takes five fields from the first 78 characters of the line,
 * and ToString joins them back with a fixed run of spaces as filler. The constructor and Limpiar
 * both reset every field to empty.
 */
namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_RCA.
	/// </summary>
	public class BL_RCA
	{
		private string		_Record_Code;
		private string		_Create_Date;
		private string		_Origin_Name;
		private string		_Client_Number;
		private string		_Client_Name;
		private string		_Filler;

		#region Constructors
		public BL_RCA()
		{
			Limpiar();
		}
		#endregion

		#region Properties

		public string Record_Code
		{
			get { return _Record_Code; }
			set { _Record_Code = value; }
		}

		public string Create_Date
		{
			get { return _Create_Date; }
			set { _Create_Date = value; }
		}

		public string Origin_Name
		{
			get { return _Origin_Name; }
			set { _Origin_Name = value; }
		}

		public string Client_Number
		{
			get { return _Client_Number; }
			set { _Client_Number = value; }
		}

		public string Client_Name
		{
			get { return _Client_Name; }
			set { _Client_Name = value; }
		}

		public string Filler
		{
			get { return _Filler; }
			set { _Filler = value; }
		}
		#endregion

		#region Methods

		public override string ToString()
		{
			return	this._Record_Code +
					this._Create_Date +
					this._Origin_Name + 
					this._Client_Number +
					this._Client_Name + 
					this._Filler;
		}

		/// <summary>
		/// The fields touch with no gaps, 1 + 8 + 25 + 9 + 35 = 78, so the line needs at least 78
		/// characters. Anything from column 78 on is dropped, and the Filler literal below takes
		/// its place.
		/// </summary>
		public void Cargar(string o)
		{
			//1
			_Record_Code = o.Substring(0,1);

			//8
			_Create_Date = o.Substring(1, 8);

			//25
			_Origin_Name = o.Substring(9, 25);

			//9
			_Client_Number = o.Substring(34, 9);

			//35
			_Client_Name = o.Substring(43, 35);

			// Filler is a literal of spaces rather than text from the line, so ToString pads the
			// rebuilt header to a fixed width whatever the input held there.
			_Filler = "                                                  ";
		}

		public void Limpiar()
		{
			_Record_Code	=	"";
			_Create_Date	=	"";
			_Origin_Name	=	"";
			_Client_Number	=	"";
			_Client_Name	=	"";
			_Filler			=	"";
		}
		#endregion
	}
}
