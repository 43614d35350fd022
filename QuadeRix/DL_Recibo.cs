/*
 * Saves one receipt: Guardar draws two fresh numbers, one from the REC numerator and one from the
 * CIB numerator, looks up the CajID for the CarID, then runs two insert procedures with the same
 * seven parameters.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace QuadeRix
{
    public class DL_Recibo
    {
        public DL_Recibo()
        {
        }

        public static int Guardar(int CarID, DateTime CobFecha, double CobMonto, string NumeroCodigoBarras)
        {
            int results = 0;
            string conn = ConfigurationManager.AppSettings.Get("ConnectionString").ToString();
            SqlParameter[] param = new SqlParameter[7];
            param[0] = new SqlParameter("@CarID", SqlDbType.Int);
            param[1] = new SqlParameter("@CobRecNro", SqlDbType.Int);
            param[2] = new SqlParameter("@CobFecha", SqlDbType.DateTime);
            param[3] = new SqlParameter("@CobMonto", SqlDbType.Money);
            param[4] = new SqlParameter("@CajID", SqlDbType.Int);
            param[5] = new SqlParameter("@NumeroCodigoBarras", SqlDbType.VarChar, 255);
            param[6] = new SqlParameter("@CobTcpNum", SqlDbType.Int);
            param[0].Value = CarID;
            // Each Update call advances its numerator as soon as it runs, before either insert.
            param[1].Value = DL_Numerado.Update("REC");
            param[2].Value = CobFecha;
            param[3].Value = CobMonto;
            param[4].Value = DL_Carpeta.Caja(CarID);
            param[5].Value = NumeroCodigoBarras;
            param[6].Value = DL_Numerado.Update("CIB");
            results += SqlHelper.ExecuteNonQuery(conn, "spCPAddReciboPagoFacil", param);
            // Both procedures get the same parameter array, and the return is the sum of their
            // affected-row counts, e.g. 1 + 1 = 2.
            results += SqlHelper.ExecuteNonQuery(conn, "spCPAddRecibo1PagoFacil", param);
            return results;
        }
    }
}
