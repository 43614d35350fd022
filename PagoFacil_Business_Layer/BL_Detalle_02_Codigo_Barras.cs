/*
 * Splits the barcode line, the one that follows each code-5 detail line, into four fixed-width
 * fields and rebuilds it by concatenation.
 */
namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_Detalle_02_Codigo_Barras.
	/// </summary>
	public class BL_Detalle_02_Codigo_Barras
	{
		private string	_Record_Code;
		private string	_Bar_Code;
		private string	_Type_Code;
		private string	_Filler;

		public BL_Detalle_02_Codigo_Barras()
		{
			_Record_Code		=		"";
			_Bar_Code			=		"";
			_Type_Code			=		"";
			_Filler				=		"";
		}

		#region Properties

		public string Record_Code
		{
			get {return _Record_Code;}
			set {_Record_Code = value;}
		}

		public string Bar_Code
		{
			get {return _Bar_Code;}
			set {_Bar_Code = value;}
		}

		public string Type_Code
		{
			get {return _Type_Code;}
			set {_Type_Code = value;}
		}

		public string Filler
		{
			get {return _Filler;}
			set {_Filler = value;}
		}
		#endregion

		#region Methods

		/// <summary>
		/// The fields cover columns 0 to 127 with no gaps (1 + 80 + 1 + 46 = 128). A shorter line
		/// throws, and on a loaded object ToString returns those 128 characters unchanged.
		/// </summary>
		public void Cargar(string o)
		{
			//1
			_Record_Code = o.Substring(0, 1);

			//80
			_Bar_Code = o.Substring(1, 80);

			//1
			_Type_Code = o.Substring(81, 1);

			//46
			_Filler = o.Substring(82, 46);			
		}

		public override string ToString()
		{
			return	this._Record_Code +	this._Bar_Code + this._Type_Code + this._Filler;
		}
        #endregion
	}
}
