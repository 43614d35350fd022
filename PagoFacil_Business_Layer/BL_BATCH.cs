/*
 * Holds one batch read from a payment file: its header record, the detail entries added to
 * Detalle, and its trailer record. BL_PagoFacil.Cargar creates one for each code-3 line and fills
 * all three parts.
 */
using ValleRo;
using System.Collections;

namespace PagoFacil_Business_Layer
{
	/// <summary>
	/// Summary description for BL_BATCH.
	/// </summary>
	public class BL_BATCH
	{
        #region Atributos

		private	BL_RCL		_Cabecera_del_Lote	=		new BL_RCL();
		private	ArrayList	_Detalle			=		new ArrayList();
		private	BL_RTL		_Cola_del_Lote		=		new BL_RTL();
        #endregion

        #region Propiedades

		public BL_RCL Cabecera_del_Lote
		{
			get {return _Cabecera_del_Lote;}
			set {_Cabecera_del_Lote = value;}
		}

		public ArrayList Detalle 
		{
			get {return _Detalle;} 
			set {_Detalle = value;} 
		}

		public BL_RTL Cola_del_Lote
		{
			get {return _Cola_del_Lote;}
			set {_Cola_del_Lote = value;}
		}
        #endregion
	}
}
