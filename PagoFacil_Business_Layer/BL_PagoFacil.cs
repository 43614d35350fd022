/*
 * Reads a fixed-width payment file into a file header, a list of batches and a file trailer.
 * Cargar opens the file through DL_PagoFacil and parses the first line as the header, then walks
 * the lines that follow. A code-3 line opens a new BL_BATCH, each code-5 line plus the two lines
 * after it becomes a BL_DET in the current batch, and a code-8 line closes the current batch and
 * moves to the next. Cargar appends to Lotes without clearing it, so calling Limpiar first keeps a
 * reload from stacking new batches on the old ones.
 */
using System;
using System.IO;
using System.Collections;
using ValleRo;

namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_PagoFacil.
	/// </summary>
	public class BL_PagoFacil
	{
		public BL_PagoFacil()
		{
		}

		#region Declaraciones.

		private BL_RCA		_Cabecera_del_Archivo	=	new BL_RCA();
		private ArrayList	_Lotes					=	new ArrayList();
		private BL_RTA		_Cola_del_Archivo		=	new BL_RTA();
		private BL_Conversion _Conversion			=	new BL_Conversion();

		#endregion

		#region Public Properties.

		public BL_RCA Cabecera_del_Archivo 
		{
			get {return _Cabecera_del_Archivo;}
			set {_Cabecera_del_Archivo = value;}
		}

		public ArrayList Lotes 
		{
			get {return _Lotes;}
			set {_Lotes = value;}
		}

		public BL_RTA Cola_del_Archivo 
		{
			get {return _Cola_del_Archivo;}
			set {_Cola_del_Archivo = value;}
		}	

		public BL_Conversion Conversion 
		{
			get {return this._Conversion;}
			set {this._Conversion = value;}
		}

		#endregion

		#region Public Methods.

		/// <summary>
		/// The first line is read as the file header, and batch, detail and trailer lines follow
		/// until the first line whose code is not 3, 5, 6, 7 or 8. Empty lines or early end of file
		/// make Substring or ReadLine fail. The file is closed however Cargar ends.
		/// </summary>
		public void Cargar(string Path)
		{
			string linea;
			// Index of the batch that details and the next trailer attach to. It advances only on
			// a code-8 line, so each batch must run header, details, trailer. A code-5 or code-8
			// line with no batch open at this index throws ArgumentOutOfRangeException.
			int indice_lote=0;

			using StreamReader sr = this.ReadFile(Path);

			BL_BATCH oBATCH;
			BL_DET oDET;

			if(sr.EndOfStream)		
				return;

			linea = sr.ReadLine();

		#region CABECERA DE ARCHIVO

			if(linea.Substring(0,1) == "1")
			{
				this.Cabecera_del_Archivo.Cargar(linea);
			}

		#endregion

			linea= sr.ReadLine();

			// Code-6 and code-7 lines keep the loop going but match none of the branches below, so
			// the read at the end of the loop skips them.
			while(linea.Substring(0,1) == "5" || 
				 linea.Substring(0,1) == "6" || 
				 linea.Substring(0,1) == "7" ||
				 linea.Substring(0,1) == "3" ||
				 linea.Substring(0,1) == "8")
			{
        #region CABECERA DE LOTE

				if(linea.Substring(0,1) == "3")
				{
					oBATCH = new BL_BATCH();
					oBATCH.Cabecera_del_Lote.Cargar(linea);	
					this.Lotes.Add(oBATCH);
				}

				if(linea.Substring(0,1) == "8")
				{
					((BL_BATCH)Lotes[indice_lote]).Cola_del_Lote.Cargar(linea);
					indice_lote++;
				}

				if(linea.Substring(0,1) == "5")
				{
					oDET	=	new BL_DET();
					oDET.Detalle_01_Inf_Det.Cargar(linea);

					// The two lines after a code-5 line are parsed without checking their codes,
					// so the three-line group must be intact.
					linea	= sr.ReadLine();
					oDET.Detalle_02_Codigo_Barras.Cargar(linea);

					linea	= sr.ReadLine();
					oDET.Detalle_03_Instrumentos_Pago.Cargar(linea);

					((BL_BATCH)Lotes[indice_lote]).Detalle.Add(oDET);
				}

				linea	= sr.ReadLine();

		#endregion
			}

		#region COLA DE ARCHIVO

			// linea is the line that stopped the loop; if its code is not 9, the trailer keeps
			// whatever it held before.
			if(linea.Substring(0,1) == "9")
			{
				this.Cola_del_Archivo.Cargar(linea);
			}

		#endregion
		}

		/// <summary>
		/// Header and trailer are reset in place, not replaced, so references to them held
		/// elsewhere see the cleared fields.
		/// </summary>
		public void Limpiar()
		{
			this._Cabecera_del_Archivo.Limpiar();
			this._Lotes.Clear();
			this._Cola_del_Archivo.Limpiar();
		}

		#endregion

		#region Private Methods.

		private StreamReader ReadFile(string Path)
		{
			return DL_PagoFacil.ReadFile(Path);
		}

		private string ReadLine(StreamReader oSR)
		{
			return DL_PagoFacil.ReadLine(oSR);
		}

		/// <summary>
		/// With Tipo AAAAMMDD, month and day are padded to two digits, so month 3 and day 5 become
		/// 03 and 05, and a two-digit year gets a 20 prefix. Any other Tipo joins the parts
		/// unpadded, giving 3 and 5.
		/// </summary>
		private string FormatoFecha(DateTime Fecha, string Tipo)
		{
			string Year;
			string Month;
			string Day;

			if(Tipo == "AAAAMMDD")
			{
				if(Fecha.Year.ToString().Length == 2)
				{
					Year = "20" + Fecha.Year.ToString();
				}
				else
				{
					Year = Fecha.Year.ToString();
				}

				if(Fecha.Month.ToString().Length == 1)
				{
					Month = "0" + Fecha.Month.ToString();
				}
				else
				{
					Month = Fecha.Month.ToString();
				}

				if(Fecha.Day.ToString().Length == 1)
				{
					Day = "0" + Fecha.Day.ToString();
				}
				else
				{
					Day = Fecha.Day.ToString();
				}
				return Year + Month + Day;
			}
			else
				return Fecha.Year.ToString() + Fecha.Month.ToString() + Fecha.Day.ToString();
		}

		#endregion
	}
}
