/*
 * Splits the third line of each payment detail into six fixed-width fields and joins them back in
 * the same order; every field stays empty until Cargar runs.
 */
namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_Detalle_03_Instrumentos_Pago.
	/// </summary>
	public class BL_Detalle_03_Instrumentos_Pago
	{
		private string	_Record_Code;
		private string	_Currency_Code;
		private string	_Pay_Instrument;
		private string	_Code_Bar_Pay_Inst;
		/// <summary>
		/// Fifteen characters, unlike the ten-character Amount of the code-5 line; nothing in this
		/// class converts it to a number.
		/// </summary>
		private string	_Amount;
		private string	_Filler;

		public BL_Detalle_03_Instrumentos_Pago()
		{
			_Record_Code		=	"";
			_Currency_Code		=	"";
			_Pay_Instrument		=	"";
			_Code_Bar_Pay_Inst	=	"";
			_Amount				=	"";
			_Filler				=	"";
		}

		#region Properties

		public string Record_Code
		{
			get {return _Record_Code;}
			set {_Record_Code = value;}
		}

		public string Currency_Code
		{
			get {return _Currency_Code;}
			set {_Currency_Code = value;}
		}

		public string Pay_Instrument
		{
			get {return _Pay_Instrument;}
			set {_Pay_Instrument = value;}
		}

		public string Code_Bar_Pay_Inst
		{
			get {return _Code_Bar_Pay_Inst;}
			set {_Code_Bar_Pay_Inst = value;}
		}

		public string Amount
		{
			get {return _Amount;}
			set {_Amount = value;}
		}

		public string Filler
		{
			get {return _Filler;}
			set {_Filler = value;}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Starts run 0, 1, 4, 5, 85 and 100, each the previous start plus its width, ending at 100
		/// + 28 = 128. A shorter line throws ArgumentOutOfRangeException part way through, and the
		/// fields already assigned keep their new values.
		/// </summary>
		public void Cargar(string o)
		{
			//1
			_Record_Code = o.Substring(0, 1);

			//3
			_Currency_Code = o.Substring(1, 3);

			//1
			_Pay_Instrument = o.Substring(4, 1);

			//80
			_Code_Bar_Pay_Inst = o.Substring(5, 80);

			//15
			_Amount = o.Substring(85, 15);

			//28
			_Filler = o.Substring(100, 28);
		}

		public override string ToString()
		{
			return	this._Record_Code +
					this._Currency_Code +
					this._Pay_Instrument +
					this._Code_Bar_Pay_Inst +
					this._Amount + 
					this._Filler;
		}
		#endregion
	}
}
