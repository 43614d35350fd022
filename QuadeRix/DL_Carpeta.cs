/*
 * Looks up the CajID that belongs to a CarID by running one stored procedure, using the connection
 * string from the ConnectionString app setting.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace QuadeRix
{
    public class DL_Carpeta
    {
        public DL_Carpeta()
        {
        }

        public static int Caja(int CarID)
        {
            string conn = ConfigurationManager.AppSettings.Get("ConnectionString").ToString();
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@CarID", SqlDbType.Int);
            param[0].Value = CarID;
            using (SqlDataReader dr = SqlHelper.ExecuteReader(conn, "spCPSelectCajIDByCarID", param))
            {
                // Only the first row returned is read, and its CajID column is converted to int.
                dr.Read();
                return Convert.ToInt32(dr["CajID"]);
            }
        }
    }
}
