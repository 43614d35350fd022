/*
 * Runs BL_Recibo, DL_Numerado and DL_Carpeta against the in-memory TDS server, which the static
 * constructor starts once on the port named in App.config. All tests share one Database, so each
 * test reads the numerators when it starts and checks against those values.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using DalvoZo;
using QuadeRix;
using SqlServerStandIn;
using Xunit;

namespace PagoFacil.Tests
{
    public class ReciboTests
    {
        private static readonly Database Database;

        /// <summary>
        /// Starts the SQL Server stand-in on the port that App.config names, with customer files
        /// 12345 and 23456 (cash desks 1 and 2) and 99999 (no cash desk), before the first test.
        /// </summary>
        static ReciboTests()
        {
            Database database = new Database();
            database.Carpeta[12345] = 1;
            database.Carpeta[23456] = 2;
            database.Carpeta[99999] = null;
            string dataSource = new SqlConnectionStringBuilder(ConfigurationManager.AppSettings["ConnectionString"]).DataSource;
            new TdsServer(int.Parse(dataSource.Split(',')[1]), database).Start();
            Database = database;
        }

        [Fact]
        public void Guardar_SavesInBothTables_WithCashDeskAndNextNumbers()
        {
            int rec = DL_Numerado.Retrieve("REC");
            int cib = DL_Numerado.Retrieve("CIB");

            // The test expects 2 from each call, and each call adds one row to each of the two
            // tables.
            Assert.Equal(2, BL_Recibo.Guardar(12345, new DateTime(2024, 3, 15, 0, 45, 0), 123.45, "04470012345"));
            Assert.Equal(2, BL_Recibo.Guardar(23456, new DateTime(2024, 3, 14), 2500, "04470023456"));

            foreach (var table in new[] { Database.ReciboPagoFacil, Database.Recibo1PagoFacil })
            {
                // Rows keep the parameter order: customer file, receipt number, date, amount, cash
                // desk, bar code, CIB number. The amount travels as SQL money, so the double
                // 123.45 comes back as the decimal 123.45m.
                Assert.Equal(new object[] { 12345, rec + 1, new DateTime(2024, 3, 15, 0, 45, 0), 123.45m, 1, "04470012345", cib + 1 },
                    table.Single(row => (int)row[1] == rec + 1));
                Assert.Equal(new object[] { 23456, rec + 2, new DateTime(2024, 3, 14), 2500m, 2, "04470023456", cib + 2 },
                    table.Single(row => (int)row[1] == rec + 2));
            }
        }

        [Fact]
        public void Numerado_UpdateAdvancesAndReturnsTheNewValue_EvenWhenCalledAtOnce_RetrieveOnlyReads()
        {
            int before = DL_Numerado.Retrieve("CIB");
            Assert.Equal(before + 1, DL_Numerado.Update("CIB"));
            Assert.Equal(before + 1, DL_Numerado.Retrieve("CIB"));
            // Four threads each take every fourth of 400 slots. Sorted, the numbers must run
            // exactly from before+2 to before+401, so none is skipped or given twice.
            int[] numbers = new int[400];
            Thread[] threads = Enumerable.Range(0, 4).Select(t => new Thread(() =>
            {
                for (int i = t; i < numbers.Length; i += 4)
                    numbers[i] = DL_Numerado.Update("CIB");
            })).ToArray();
            Array.ForEach(threads, thread => thread.Start());
            Array.ForEach(threads, thread => thread.Join());
            Assert.Equal(Enumerable.Range(before + 2, numbers.Length), numbers.OrderBy(number => number));
            Assert.Equal(2, DL_Carpeta.Caja(23456));
        }

        [Fact]
        public void Guardar_ThrowsAndStoresNothing_ForAFileWithNoCashDesk()
        {
            // Customer file 99999 maps to a null cash desk, which surfaces from Guardar as
            // InvalidCastException. Neither table may then hold a row for that file.
            Assert.Throws<InvalidCastException>(() => BL_Recibo.Guardar(99999, new DateTime(2024, 3, 1), 0.99, "04470099999"));
            Assert.DoesNotContain(Database.ReciboPagoFacil.Concat(Database.Recibo1PagoFacil), row => (int)row[0] == 99999);
        }
    }
}
