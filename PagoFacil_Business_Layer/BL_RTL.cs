/*
 * Holds a batch trailer record, loaded from each code-8 line into the batch at
 * BL_PagoFacil.Cargar's current index. Its first 72 columns have the same layout as BL_RTA, with
 * Batch_Number in place of Total_Batches, but its final count field is 5 characters instead of 7.
 */
namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_RTL.
	/// </summary>
	public class BL_RTL
	{
		private string				_Record_Code;
		private string				_Create_Date;
		private string				_Batch_Number;
		private string				_Batch_Payment_Count;
		private string				_Batch_Payment_Amount;
		private string				_Filler1;
		/// <summary>
		/// Five characters, where BL_RTA's File_Count has seven.
		/// </summary>
		private string				_Batch_Count;
		private string				_Filler2;

		#region Constructor
		public BL_RTL()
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

		public string Batch_Number
		{
			get { return _Batch_Number; }
			set { _Batch_Number = value; }
		}

		public string Batch_Payment_Count
		{
			get { return _Batch_Payment_Count; }
			set { _Batch_Payment_Count = value; }
		}

		public string Batch_Payment_Amount
		{
			get { return _Batch_Payment_Amount; }
			set { _Batch_Payment_Amount = value; }
		}

		public string Filler1
		{
			get { return _Filler1; }
			set { _Filler1 = value; }
		}

		public string Batch_Count
		{
			get { return _Batch_Count; }
			set { _Batch_Count = value; }
		}

		public string Filler2
		{
			get { return _Filler2; }
			set { _Filler2 = value; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Needs at least 72 + 5 = 77 characters. Columns 77 onward are dropped and Filler2 becomes
		/// a fixed run of spaces, so ToString does not reproduce the tail of the line.
		/// </summary>
		public void Cargar(string o)
		{
			//1
			_Record_Code = o.Substring(0,1);

			//8
			_Create_Date = o.Substring(1, 8);

			//6
			_Batch_Number = o.Substring(9, 6);

			//7
			_Batch_Payment_Count = o.Substring(15, 7);

			//12
			_Batch_Payment_Amount = o.Substring(22, 12);

			//38
			_Filler1 = o.Substring(34, 38);

			//5
			_Batch_Count = o.Substring(72, 5);

			_Filler2 = "                                                   ";
		}

		/// <summary>
		/// Run by the constructor, so a BL_BATCH that never saw a code-8 line still has a trailer,
		/// with every field empty.
		/// </summary>
		public void Limpiar()
		{
			_Record_Code			=	"";
			_Create_Date			=	"";
			_Batch_Number			=	"";
			_Batch_Payment_Count	=	"";
			_Batch_Payment_Amount	=	"";
			_Filler1				=	"";
			_Batch_Count			=	"";
			_Filler2				=	"";
		}

		public override string ToString()
		{
			return	this._Record_Code +
					this._Create_Date +
					this._Batch_Number +
					this._Batch_Payment_Count +
					this._Batch_Payment_Amount + 
					this._Filler1 +
					this._Batch_Count +
					this._Filler2;
		}
		#endregion
	}
}
