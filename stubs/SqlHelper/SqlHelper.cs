// Stand-in for SqlHelper of the Data Access Application Block (Microsoft.ApplicationBlocks.Data),
// which no package registry serves. It holds only the four members the data layer calls; each
// opens its own connection and runs the stored procedure on the server for real.
using System;
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper()
        {
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return (int)Execute(connectionString, commandType, commandText, commandParameters, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// The first column of the first row, or null when there is none.
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Execute(connectionString, commandType, commandText, commandParameters, command => command.ExecuteScalar());
        }

        private static object Execute(string connectionString, CommandType commandType, string commandText, SqlParameter[] commandParameters, Func<SqlCommand, object> run)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(commandText, connection))
            {
                command.CommandType = commandType;
                command.Parameters.AddRange(commandParameters);
                connection.Open();
                try
                {
                    return run(command);
                }
                finally
                {
                    // The caller keeps its parameters and may hand them to another command.
                    command.Parameters.Clear();
                }
            }
        }

        public static int ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlCommand command = StoredProcedure(connection, spName, parameterValues))
                {
                    return command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The reader closes its connection when it is disposed.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, string spName, params object[] parameterValues)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            try
            {
                connection.Open();
                return StoredProcedure(connection, spName, parameterValues).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Asks the server for the procedure's parameters and gives each input parameter the value
        /// at its position; a SqlParameter gives its Value, and null gives DBNull.
        /// </summary>
        private static SqlCommand StoredProcedure(SqlConnection connection, string spName, object[] parameterValues)
        {
            SqlCommand command = new SqlCommand(spName, connection);
            command.CommandType = CommandType.StoredProcedure;
            SqlCommandBuilder.DeriveParameters(command);
            int index = 0;
            foreach (SqlParameter parameter in command.Parameters)
            {
                if (parameter.Direction == ParameterDirection.ReturnValue)
                    continue;
                object value = parameterValues[index++];
                if (value is SqlParameter given)
                    value = given.Value;
                parameter.Value = value ?? DBNull.Value;
            }
            return command;
        }
    }
}
