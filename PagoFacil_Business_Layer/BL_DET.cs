/*
 * Groups the three lines that make up one payment detail: the code-5 line, then the next two lines
 * parsed as the barcode record and the payment-instrument record. BL_PagoFacil.Cargar fills the
 * three parts in that order and adds the object to the current batch's Detalle list. ToString
 * builds a one-line summary from the first part only.
 */
using ValleRo;
namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_DET.
	/// </summary>
	public class BL_DET
	{
        #region Atributos

		private BL_Detalle_01_Inf_Det		_Detalle_01_Inf_Det			= new BL_Detalle_01_Inf_Det();
		private BL_Detalle_02_Codigo_Barras	_Detalle_02_Codigo_Barras	= new BL_Detalle_02_Codigo_Barras();
		private BL_Detalle_03_Instrumentos_Pago _Detalle_03_Instrumentos_Pago	= new BL_Detalle_03_Instrumentos_Pago();
		private BL_Conversion _Conversion									= new BL_Conversion();
        #endregion

        #region Propiedades

		public BL_Detalle_01_Inf_Det Detalle_01_Inf_Det 
		{
			get {return _Detalle_01_Inf_Det;}
			set {_Detalle_01_Inf_Det = value;}
		}

		public BL_Detalle_02_Codigo_Barras Detalle_02_Codigo_Barras 
		{
			get {return _Detalle_02_Codigo_Barras;}
			set {_Detalle_02_Codigo_Barras = value;}
		}

		public BL_Detalle_03_Instrumentos_Pago Detalle_03_Instrumentos_Pago 
		{
			get {return _Detalle_03_Instrumentos_Pago;}
			set {_Detalle_03_Instrumentos_Pago = value;}
		}
		#endregion

		#region Metodos

		/// <summary>
		/// Summary such as 00001: 12345 - date $ 123.45. Account_Number is read as a decimal, which
		/// holds all of its 21 digits.
		/// </summary>
		public override string ToString()
		{
			// Throws if Account_Number, Payment_Day or Amount is empty or not numeric, as on a new
			// object before Cargar; Payment_Day must be yyyyMMdd. Leading zeros of the account
			// number vanish in the decimal conversion. Amount 0000012345 splits into 00000123 and
			// 45, giving 123 + 45/100 = 123.45.
			return	_Detalle_01_Inf_Det.Record_Sequence + ": "
					+ System.Convert.ToDecimal(_Detalle_01_Inf_Det.Account_Number).ToString() + " - "
				+ _Conversion.ConvertToDateTime(_Detalle_01_Inf_Det.Payment_Day).ToShortDateString() + " $ "
                + _Conversion.ConvertToDouble(_Detalle_01_Inf_Det.Amount);
		}
        #endregion
	}
}
