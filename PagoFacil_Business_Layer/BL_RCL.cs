/*
 * Holds a batch header record, filled from each code-3 line by BL_PagoFacil.Cargar; ToString joins
 * the fields in read order, followed by a constant filler of spaces.
 */
namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_RCL.
	/// </summary>
	public class BL_RCL
	{
		private string				_Record_Code;
		private string				_Create_Date;
		private string				_Batch_Number;
		private string				_Description;
		private string				_Filler;

		#region Constructor
		public BL_RCL()
		{
			Limpiar();
		}
		#endregion

		#region Properties

		public string Create_Date
		{
			get { return _Create_Date; }
			set { _Create_Date = value; }
		}

		public string Record_Code
		{
			get { return _Record_Code; }
			set { _Record_Code = value; }
		}

		public string Batch_Number
		{
			get { return _Batch_Number; }
			set { _Batch_Number = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string Filler
		{
			get { return _Filler; }
			set { _Filler = value; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Reads columns 0 to 49 (1 + 8 + 6 + 35 = 50), so a shorter line throws. The rest of the
		/// line is not kept, and Filler is set to spaces instead.
		/// </summary>
		public void Cargar(string o)
		{
			//1
			_Record_Code = o.Substring(0, 1);

			//8
			_Create_Date = o.Substring(1, 8);

			//6
			_Batch_Number = o.Substring(9, 6);

			//35
			_Description = o.Substring(15, 35);

			_Filler = "                                                                              ";
		}

		/// <summary>
		/// Called from the constructor, so a new batch header reports empty fields instead of null.
		/// </summary>
		public void Limpiar()
		{
			_Record_Code		= "";
			_Create_Date		= "";
			_Batch_Number		= "";
			_Description		= "";
			_Filler				= "";
		}

		public override string ToString()
		{
			return	this._Record_Code +
					this._Create_Date +
					this._Batch_Number +
					this._Description +
					this._Filler;
		}
        #endregion
	}
}
