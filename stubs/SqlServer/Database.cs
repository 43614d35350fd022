// Part of the SQL Server stand-in: the tables of QuadeRix/schema.sql held in memory, and its
// five stored procedures, plus the parameter lookup that SqlCommandBuilder.DeriveParameters calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SqlServerStandIn
{
    public class Column
    {
        public string Name;
        public Type Type;

        public Column(string name, Type type)
        {
            Name = name;
            Type = type;
        }
    }

    /// <summary>
    /// What a procedure gave: the rows it affected, or a result set.
    /// </summary>
    public class Result
    {
        public int Count;
        public byte Command;
        public Column[] Columns;
        public List<object[]> Rows = new List<object[]>();
    }

    public class SqlError : Exception
    {
        public int Number;

        public SqlError(int number, string message) : base(message)
        {
            Number = number;
        }
    }

    public class Database
    {
        public const byte Select = 0xC1, Insert = 0xC3, Update = 0xC5;

        // Parameters as schema.sql declares them: name, type and maximum length.
        private static readonly (string Name, SqlDbType Type, int? Length)[] Recibo =
        {
            ("@CarID", SqlDbType.Int, null), ("@CobRecNro", SqlDbType.Int, null),
            ("@CobFecha", SqlDbType.DateTime, null), ("@CobMonto", SqlDbType.Money, null),
            ("@CajID", SqlDbType.Int, null), ("@NumeroCodigoBarras", SqlDbType.VarChar, 255),
            ("@CobTcpNum", SqlDbType.Int, null),
        };

        public static readonly Dictionary<string, (string Name, SqlDbType Type, int? Length)[]> Procedures =
            new Dictionary<string, (string, SqlDbType, int?)[]>(StringComparer.OrdinalIgnoreCase)
            {
                ["spCPUpdateNumerator"] = new[] { ("@NumID", SqlDbType.Char, (int?)3) },
                ["spCPSelectObtainNumerator"] = new[] { ("@NumID", SqlDbType.Char, (int?)3) },
                ["spCPSelectCajIDByCarID"] = new[] { ("@CarID", SqlDbType.Int, (int?)null) },
                ["spCPAddReciboPagoFacil"] = Recibo,
                ["spCPAddRecibo1PagoFacil"] = Recibo,
            };

        // Numerador starts as schema.sql inserts it.
        public readonly Dictionary<string, int> Numerador = new Dictionary<string, int> { ["REC"] = 0, ["CIB"] = 0 };
        public readonly Dictionary<int, int?> Carpeta = new Dictionary<int, int?>();
        public readonly List<object[]> ReciboPagoFacil = new List<object[]>();
        public readonly List<object[]> Recibo1PagoFacil = new List<object[]>();

        /// <summary>
        /// Every call is printed to the console and runs under one lock, so calls from all
        /// connections go one at a time; SQL Server prints nothing of the kind.
        /// </summary>
        public Result Execute(string procedure, Dictionary<string, object> parameters)
        {
            lock (this)
            {
                Result result = Run(procedure, parameters);
                Console.WriteLine(procedure + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + (p.Value is DBNull ? "NULL" : p.Value)))
                    + (result.Columns == null ? " -> " + result.Count + " row(s) affected" : " -> " + result.Rows.Count + " row(s) returned"));
                return result;
            }
        }

        private Result Run(string procedure, Dictionary<string, object> parameters)
        {
            Result result = new Result();
            string name = procedure.ToLowerInvariant();
            switch (name)
            {
                case "spcpupdatenumerator":
                    string id = Text(parameters["@NumID"]);
                    result.Command = Update;
                    // OUTPUT inserted.NumNum: the new value comes back from the same statement.
                    result.Columns = new[] { new Column("NumNum", typeof(int)) };
                    if (Numerador.ContainsKey(id))
                    {
                        result.Rows.Add(new object[] { ++Numerador[id] });
                        result.Count = 1;
                    }
                    return result;
                case "spcpselectobtainnumerator":
                    result.Columns = new[] { new Column("NumNum", typeof(int)) };
                    if (Numerador.TryGetValue(Text(parameters["@NumID"]), out int number))
                        result.Rows.Add(new object[] { number });
                    break;
                case "spcpselectcajidbycarid":
                    result.Columns = new[] { new Column("CajID", typeof(int)) };
                    if (parameters["@CarID"] is int carID && Carpeta.TryGetValue(carID, out int? cajID))
                        result.Rows.Add(new object[] { cajID });
                    break;
                case "spcpaddrecibopagofacil":
                case "spcpaddrecibo1pagofacil":
                    List<object[]> table = name == "spcpaddrecibopagofacil" ? ReciboPagoFacil : Recibo1PagoFacil;
                    table.Add(Recibo.Select(p => parameters[p.Name]).ToArray());
                    result.Command = Insert;
                    result.Count = 1;
                    return result;
                // SqlCommandBuilder.DeriveParameters calls this system procedure. SQL Server's
                // version returns many more columns, such as ordinal position, precision and
                // scale, while this stub fills only these four.
                case "sp_procedure_params_100_managed":
                    result.Columns = new[]
                    {
                        new Column("PARAMETER_NAME", typeof(string)), new Column("PARAMETER_TYPE", typeof(short)),
                        new Column("MANAGED_DATA_TYPE", typeof(short)), new Column("CHARACTER_MAXIMUM_LENGTH", typeof(int)),
                    };
                    if (Procedures.TryGetValue(Text(parameters["@procedure_name"]), out var declared))
                    {
                        // 4 is a return value, 1 an input parameter.
                        result.Rows.Add(new object[] { "@RETURN_VALUE", (short)4, (short)SqlDbType.Int, null });
                        foreach (var p in declared)
                            result.Rows.Add(new object[] { p.Name, (short)1, (short)p.Type, p.Length });
                    }
                    break;
                default:
                    throw new SqlError(2812, "Could not find stored procedure '" + procedure + "'.");
            }
            result.Command = Select;
            result.Count = result.Rows.Count;
            return result;
        }

        private static string Text(object value)
        {
            // NULL matches no key.
            return value is string text ? text.TrimEnd() : "";
        }
    }
}
