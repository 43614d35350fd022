// Part of the SQL Server stand-in: the TDS 7.4 side. It answers PRELOGIN (no encryption), LOGIN7,
// and RPC requests, whose procedures the Database runs; it listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class TdsServer
    {
        private const byte Prelogin = 0x12, Login7 = 0x10, Rpc = 0x03, Reply = 0x04;
        private const byte IntN = 0x26, MoneyN = 0x6E, DateTimeN = 0x6F, BigVarChar = 0xA7, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF;
        // Latin1_General_CI_AS, code page 1252.
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly TcpListener _listener;
        private readonly Database _database;

        public TdsServer(int port, Database database)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // Listens on the loopback address only, so only processes on the same machine can
            // connect, unlike SQL Server, which can listen on any interface.
            _listener = new TcpListener(IPAddress.Loopback, port);
            _database = database;
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        // Any other request, such as a plain SQL batch, gets error 40000 here,
                        // where SQL Server would run it.
                        if (type == Prelogin)
                            Send(stream, PreloginReply());
                        else if (type == Login7)
                            Send(stream, LoginReply());
                        else if (type == Rpc)
                            Send(stream, RpcReply(message));
                        else
                            Send(stream, ErrorReply(new SqlError(40000, "The stand-in takes stored procedure calls only.")));
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        /// <summary>
        /// Joins a message's packets; null when the client closes the connection.
        /// </summary>
        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(stream, header))
                    return null;
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, body))
                    return null;
                message.Write(body, 0, body.Length);
                // Status bit 0x01 ends the message; the reset flag 0x08 needs nothing here.
                if ((header[1] & 0x01) != 0)
                    return message.ToArray();
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                    return false;
                read += n;
            }
            return true;
        }

        private static void Send(Stream stream, byte[] message)
        {
            const int size = 4096 - 8;
            byte id = 1;
            for (int offset = 0; offset == 0 || offset < message.Length; offset += size, id++)
            {
                int length = Math.Min(size, message.Length - offset);
                byte last = (byte)(offset + length >= message.Length ? 0x01 : 0x00);
                byte[] packet = new byte[8 + length];
                packet[0] = Reply;
                packet[1] = last;
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = id;
                Array.Copy(message, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
            }
        }

        /// <summary>
        /// The reply is fixed and ignores what the client sent, while SQL Server answers according
        /// to the client's options.
        /// </summary>
        private static byte[] PreloginReply()
        {
            // Options VERSION (6 bytes at 11) and ENCRYPTION (1 byte at 17), then the terminator.
            return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 16, 0, 0x07, 0xD0, 0, 0, 0x02 };
        }

        /// <summary>
        /// Every LOGIN7 succeeds: the message is never read, so user name, password and database go
        /// unchecked, unlike SQL Server.
        /// </summary>
        private static byte[] LoginReply()
        {
            MemoryStream reply = new MemoryStream();
            BinaryWriter w = new BinaryWriter(reply);
            w.Write((byte)0xE3);             // ENVCHANGE: collation
            w.Write((ushort)(3 + Collation.Length));
            w.Write((byte)7);
            w.Write((byte)Collation.Length);
            w.Write(Collation);
            w.Write((byte)0);
            byte[] name = Encoding.Unicode.GetBytes("SqlServerStandIn");
            w.Write((byte)0xAD);             // LOGINACK
            w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)(name.Length / 2));
            w.Write(name);
            w.Write(new byte[] { 16, 0, 0x07, 0xD0 });
            Done(w, 0xFD, 0, 0, 0);
            return reply.ToArray();
        }

        private byte[] RpcReply(byte[] message)
        {
            Result result;
            try
            {
                BinaryReader r = new BinaryReader(new MemoryStream(message));
                r.BaseStream.Position = r.ReadUInt32();   // past ALL_HEADERS
                ushort nameLength = r.ReadUInt16();
                if (nameLength == 0xFFFF)
                    throw new SqlError(2812, "Procedure " + r.ReadUInt16() + " is not known to the stand-in.");
                string name = Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
                r.ReadUInt16();                            // option flags
                Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                while (r.BaseStream.Position < message.Length && message[r.BaseStream.Position] < 0x80)
                {
                    string parameter = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                    r.ReadByte();                          // status flags
                    parameters[parameter] = ReadValue(r);
                }
                // A qualified name such as [db].[sys].[name] is called by its last part.
                result = _database.Execute(name.Substring(name.LastIndexOf('.') + 1).Trim('[', ']'), parameters);
            }
            catch (SqlError error)
            {
                return ErrorReply(error);
            }

            MemoryStream reply = new MemoryStream();
            BinaryWriter w = new BinaryWriter(reply);
            if (result.Columns != null)
            {
                w.Write((byte)0x81);                       // COLMETADATA
                w.Write((ushort)result.Columns.Length);
                foreach (Column column in result.Columns)
                {
                    w.Write(0u);
                    w.Write((ushort)0x0001);               // nullable
                    if (column.Type == typeof(string))
                    {
                        w.Write(NVarChar);
                        w.Write((ushort)512);
                        w.Write(Collation);
                    }
                    else
                    {
                        w.Write(IntN);
                        w.Write((byte)(column.Type == typeof(short) ? 2 : 4));
                    }
                    w.Write((byte)column.Name.Length);
                    w.Write(Encoding.Unicode.GetBytes(column.Name));
                }
                foreach (object[] row in result.Rows)
                {
                    w.Write((byte)0xD1);                   // ROW
                    for (int i = 0; i < row.Length; i++)
                        WriteValue(w, result.Columns[i].Type, row[i]);
                }
            }
            Done(w, 0xFF, 0x0011, result.Command, result.Count);   // DONEINPROC: more, count
            // The return status is always 0, whereas SQL Server sends the procedure's RETURN
            // value.
            w.Write((byte)0x79);                           // RETURNSTATUS
            w.Write(0);
            Done(w, 0xFE, 0, 0xE0, 0);                     // DONEPROC: final
            return reply.ToArray();
        }

        /// <summary>
        /// Only INTN, MONEYN, DATETIMEN and the four character types are read. Any other parameter
        /// type, such as bit or decimal, fails with error 40001, where SQL Server would accept it.
        /// </summary>
        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            if (type == IntN || type == MoneyN || type == DateTimeN)
            {
                r.ReadByte();                              // maximum length
                byte length = r.ReadByte();
                if (length == 0)
                    return DBNull.Value;
                if (type == MoneyN)
                    return length == 4 ? r.ReadInt32() / 10000m : (((long)r.ReadInt32() << 32) | r.ReadUInt32()) / 10000m;
                if (type == DateTimeN)
                    return length == 4
                        ? new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16())
                        : new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() * 10 / 3.0));
                return length == 1 ? r.ReadByte() : length == 2 ? r.ReadInt16() : length == 4 ? r.ReadInt32() : (object)r.ReadInt64();
            }
            if (type == BigVarChar || type == BigChar || type == NVarChar || type == NChar)
            {
                r.ReadUInt16();                            // maximum length
                r.ReadBytes(Collation.Length);
                ushort length = r.ReadUInt16();
                if (length == 0xFFFF)
                    return DBNull.Value;
                byte[] bytes = r.ReadBytes(length);
                return type == NVarChar || type == NChar ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(1252).GetString(bytes);
            }
            throw new SqlError(40001, "Parameter type 0x" + type.ToString("X2") + " is not known to the stand-in.");
        }

        private static void WriteValue(BinaryWriter w, Type type, object value)
        {
            if (type == typeof(string))
            {
                if (value == null)
                {
                    w.Write((ushort)0xFFFF);
                    return;
                }
                byte[] bytes = Encoding.Unicode.GetBytes((string)value);
                w.Write((ushort)bytes.Length);
                w.Write(bytes);
            }
            else if (value == null)
                w.Write((byte)0);
            else if (type == typeof(short))
            {
                w.Write((byte)2);
                w.Write((short)value);
            }
            else
            {
                w.Write((byte)4);
                w.Write((int)value);
            }
        }

        private static byte[] ErrorReply(SqlError error)
        {
            MemoryStream reply = new MemoryStream();
            BinaryWriter w = new BinaryWriter(reply);
            byte[] text = Encoding.Unicode.GetBytes(error.Message);
            byte[] server = Encoding.Unicode.GetBytes("SqlServerStandIn");
            w.Write((byte)0xAA);                           // ERROR
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            w.Write(error.Number);
            w.Write((byte)1);                              // state
            w.Write((byte)16);                             // class
            w.Write((ushort)(text.Length / 2));
            w.Write(text);
            w.Write((byte)(server.Length / 2));
            w.Write(server);
            w.Write((byte)0);
            w.Write(1);
            Done(w, 0xFE, 0x0002, 0xE0, 0);                // DONEPROC: error
            return reply.ToArray();
        }

        private static void Done(BinaryWriter w, byte token, ushort status, ushort command, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }
    }
}
