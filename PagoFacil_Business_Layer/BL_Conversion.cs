using System;
using System.Globalization;

namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_Conversion.
	/// </summary>
	public class BL_Conversion
	{
		/// <summary>
		/// Needs at least two characters. The last two are cents, so 0000012345 gives 123 + 0.45 =
		/// 123.45, while "5" throws.
		/// </summary>
		public double ConvertToDouble(string Cadena)
		{
			double Numero;
			double Decimales;

			Numero		=	Convert.ToDouble(Cadena.Substring(0, Cadena.Length - 2));
			Decimales	=	Convert.ToDouble(Cadena.Substring(Cadena.Length - 2, 2))/100;

			return Numero + Decimales;
		}

		/// <summary>
		/// Input is yyyyMMdd, rebuilt as day/month/year and read as such whatever the current
		/// culture.
		/// </summary>
		public DateTime ConvertToDateTime(string Cadena)
		{
			string Dia;
			string Mes;
			string Ano;
			string Fecha;

			Dia = Cadena.Substring(6, 2);
			Mes = Cadena.Substring(4, 2);
			Ano = Cadena.Substring(0, 4);

			Fecha = Dia + "/" + Mes + "/" + Ano;

			// Adds 45 minutes; the date part is what ToShortDateString shows.
			return DateTime.ParseExact(Fecha, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddHours(0.75);
		}

		public int ConvertToInt32(string Cadena)
		{
			return Convert.ToInt32(Cadena);
		}
	}
}
