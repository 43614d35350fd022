// Stand-in for SQL Server, which cannot run on these machines: a console program that speaks
// enough of the TDS protocol for System.Data.SqlClient to log in and call the five stored
// procedures of QuadeRix/schema.sql, which it runs on tables held in memory.
// Usage: SqlServerStandIn PORT [CarID=CajID ...]   (CarID= alone gives a file with no cash desk)
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Database database = new Database();
            for (int i = 1; i < args.Length; i++)
            {
                string[] pair = args[i].Split('=');
                database.Carpeta[int.Parse(pair[0])] = pair[1] == "" ? (int?)null : int.Parse(pair[1]);
            }
            TdsServer server = new TdsServer(int.Parse(args[0]), database);
            server.Start();
            Console.WriteLine("listening on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
