/*
 * Splits one fixed-width detail line into thirteen string fields by position and joins them back
 * in the same order. Cargar reads columns 0 to 127, so the line must be at least 128 characters
 * long. Because the fields touch with no gaps, ToString returns the first 128 characters of the
 * loaded line, as long as no setter has changed a field since.
 */
namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_Detalle_01_Inf_Det.
	/// </summary>
	public class BL_Detalle_01_Inf_Det
	{
		private string	_Record_Code;
		private string	_Record_Sequence;
		private string	_Transaction_Code;
		private string	_Work_Date;
		private string	_Transfer_Date;
		private string	_Account_Number;
		private string	_Currency_Code;
		/// <summary>
		/// Ten characters whose last two are read by BL_DET as cents.
		/// </summary>
		private string	_Amount;
		private string	_Terminal_Id;
		/// <summary>
		/// Read by BL_DET as yyyyMMdd.
		/// </summary>
		private string	_Payment_Day;
		private string	_Payment_Time;
		private string	_Term_Seq_Number;
		private string	_Filler;

		/// <summary>
		/// Every field starts empty rather than null, so ToString and the properties work before
		/// Cargar.
		/// </summary>
		public BL_Detalle_01_Inf_Det()
		{
			_Record_Code		=		"";
			_Record_Sequence	=		"";
			_Transaction_Code	=		"";
			_Work_Date			=		"";
			_Transfer_Date		=		"";
			_Account_Number		=		"";
			_Currency_Code		=		"";
			_Amount				=		"";
			_Terminal_Id		=		"";
			_Payment_Day		=		"";
			_Payment_Time		=		"";
			_Term_Seq_Number	=		"";
			_Filler				=		"";
		}

		#region Properties

		public string Record_Code
		{
			get {return _Record_Code;}
			set {_Record_Code = value;}
		}

		public string Record_Sequence
		{
			get {return _Record_Sequence;}
			set {_Record_Sequence = value;}
		}

		public string Transaction_Code
		{
			get {return _Transaction_Code;}
			set {_Transaction_Code = value;}
		}

		public string Work_Date
		{
			get {return _Work_Date;}
			set {_Work_Date = value;}
		}

		public string Transfer_Date
		{
			get {return _Transfer_Date;}
			set {_Transfer_Date = value;}
		}

		public string Account_Number
		{
			get {return _Account_Number;}
			set {_Account_Number = value;}
		}

		public string Currency_Code
		{
			get {return _Currency_Code;}
			set {_Currency_Code = value;}
		}

		public string Amount
		{
			get {return _Amount;}
			set {_Amount = value;}
		}

		public string Terminal_Id
		{
			get {return _Terminal_Id;}
			set {_Terminal_Id = value;}
		}

		public string Payment_Day
		{
			get {return _Payment_Day;}
			set {_Payment_Day = value;}
		}

		public string Payment_Time
		{
			get {return _Payment_Time;}
			set {_Payment_Time = value;}
		}

		public string Term_Seq_Number
		{
			get {return _Term_Seq_Number;}
			set {_Term_Seq_Number = value;}
		}

		public string Filler
		{
			get {return _Filler;}
			set {_Filler = value;}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Each start is the previous start plus the previous width; for example, Account_Number
		/// starts at 16 + 8 = 24 and Amount at 45 + 3 = 48. A line shorter than 128 characters
		/// throws ArgumentOutOfRangeException, and the fields assigned before the failing one keep
		/// their new values.
		/// </summary>
		public void Cargar(string o)
		{
			//1
			_Record_Code = o.Substring(0, 1);

			//5
			_Record_Sequence = o.Substring(1, 5);

			//2
			_Transaction_Code = o.Substring(6, 2);

			//8
			_Work_Date = o.Substring(8, 8);

			//8
			_Transfer_Date = o.Substring(16, 8);

			//21
			_Account_Number = o.Substring(24, 21);

			//3
			_Currency_Code = o.Substring(45, 3);

			//10
			_Amount = o.Substring(48, 10);

			//6
			_Terminal_Id = o.Substring(58, 6);

			//8
			_Payment_Day = o.Substring(64, 8);

			//4
			_Payment_Time = o.Substring(72, 4);

			//4
			_Term_Seq_Number = o.Substring(76, 4);
			
			//48
			_Filler = o.Substring(80, 48);
		}
		public override string ToString()
		{
			return	this._Record_Code +
					this._Record_Sequence +
					this._Transaction_Code +
					this._Work_Date + 
					this._Transfer_Date +
					this._Account_Number +
					this._Currency_Code +
					this._Amount +
					this._Terminal_Id +
					this._Payment_Day +
					this._Payment_Time +
					this._Term_Seq_Number +
					this._Filler;
		}
        #endregion
	}
}
