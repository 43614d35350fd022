/*
 * Holds the file trailer record, loaded from the line that ends BL_PagoFacil.Cargar's loop when
 * that line's code is 9. Cargar reads seven fields from the first 79 characters, and ToString puts
 * them back in order with a constant filler of spaces at the end. Counts and amount stay as text.
 */
namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_RTA.
	/// </summary>
	public class BL_RTA
	{
		private string		_Record_Code;
		private string		_Create_Date;
		private string		_Total_Batches;
		private string		_File_Payment_Count;
		/// <summary>
		/// Twelve characters of text; nothing in this class turns it into a number.
		/// </summary>
		private string		_File_Payment_Amount;
		private string		_Filler1;
		private string		_File_Count;
		private string		_Filler2;

		#region Constructors

		public BL_RTA()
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

		public string Total_Batches
		{
			get { return _Total_Batches; }
			set { _Total_Batches = value; }
		}

		public string File_Payment_Count
		{
			get { return _File_Payment_Count; }
			set { _File_Payment_Count = value; }
		}

		public string File_Payment_Amount
		{
			get { return _File_Payment_Amount; }
			set { _File_Payment_Amount = value; }
		}

		public string Filler1
		{
			get { return _Filler1; }
			set { _Filler1 = value; }
		}

		public string File_Count
		{
			get { return _File_Count; }
			set { _File_Count = value; }
		}

		public string Filler2
		{
			get { return _Filler2; }
			set { _Filler2 = value; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// The constructor runs this too, so BL_PagoFacil.Limpiar and a new object leave the
		/// trailer in the same state.
		/// </summary>
		public void Limpiar()
		{
			_Record_Code			=	"";
			_Create_Date			=	"";
			_Total_Batches			=	"";
			_File_Payment_Count		=	"";
			_File_Payment_Amount	=	"";
			_Filler1				=	"";
			_File_Count				=	"";
			_Filler2				=	"";
		}

		/// <summary>
		/// Starts 0, 1, 9, 15, 22, 34 and 72 are each the previous start plus its width. File_Count
		/// ends at 72 + 7 = 79, so a line shorter than 79 characters throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void Cargar(string o)
		{
			//1
			_Record_Code = o.Substring(0,1);

			//8
			_Create_Date = o.Substring(1, 8);

			//6
			_Total_Batches = o.Substring(9, 6);

			//7
			_File_Payment_Count = o.Substring(15, 7);

			//12
			_File_Payment_Amount = o.Substring(22, 12);

			//38
			_Filler1 = o.Substring(34, 38);

			//7
			_File_Count = o.Substring(72, 7);
			
			//49
			_Filler2 = "                                                 ";
		}

		/// <summary>
		/// For a loaded record, the result is the first 79 characters of the line followed by the
		/// spaces literal, not the line's own trailing columns.
		/// </summary>
		public override string ToString()
		{
			return	this._Record_Code +
					this._Create_Date +
					this._Total_Batches +
					this._File_Payment_Count +
					this._File_Payment_Amount +
					this._Filler1 +
					this._File_Count +
					this._Filler2;
		}
        #endregion
	}
}
