using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace QuadeRix
{
    public class DL_Numerado
    {
        public DL_Numerado()
        {
        }

        /// <summary>
        /// Advances the numerator named by Id and returns its new value; each call consumes a
        /// number.
        /// </summary>
        public static int Update(string Id)
        {
            string conn = ConfigurationManager.AppSettings.Get("ConnectionString").ToString();
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@NumID", SqlDbType.Char, 3);
            param[0].Value = Id;
            // The procedure advances the numerator and gives back its new value in one statement, so
            // two saves at once never get the same number.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.StoredProcedure, "spCPUpdateNumerator", param));
        }

        public static int Retrieve(string Id)
        {
            string conn = ConfigurationManager.AppSettings.Get("ConnectionString").ToString();
            // This overload passes Id as a bare value, so the helper matches it to the procedure's
            // parameters by position.
            using (SqlDataReader dr = SqlHelper.ExecuteReader(conn, "spCPSelectObtainNumerator", Id))
            {
                dr.Read();
                return Convert.ToInt32(dr["NumNum"]);
            }
        }
    }
}
