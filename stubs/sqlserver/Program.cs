// Stand-in for SQL Server (stubs/sqlserver). This is NOT SQL Server: it is a small TDS front over a
// SQLite file, written from the MS-TDS specification, just enough for the site's System.Data.SqlClient
// (Mono's) to log in, send SQL batches and sp_executesql RPCs, and read back result sets, row counts and
// errors. The SQL it receives is run as SQLite SQL through Microsoft.Data.Sqlite (and the SQLitePCLRaw
// layer under it, for per-statement execution). Nothing else of SQL Server is emulated.
//
// Usage: sqlserver --port 14330 --db site.db --schema database/schema.sql
//        (or env SQLSTUB_PORT, SQLSTUB_DB, SQLSTUB_SCHEMA). Prints "listening on 127.0.0.1:PORT" when ready.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStub
{
    static class Program
    {
        internal static string ConnString;

        static int Main(string[] args)
        {
            string Arg(string name, string env, string def)
            {
                int i = Array.IndexOf(args, "--" + name);
                if (i >= 0 && i + 1 < args.Length) return args[i + 1];
                return Environment.GetEnvironmentVariable(env) ?? def;
            }
            int port = int.Parse(Arg("port", "SQLSTUB_PORT", "14330"), CultureInfo.InvariantCulture);
            string db = Path.GetFullPath(Arg("db", "SQLSTUB_DB", "site.db"));
            string schema = Arg("schema", "SQLSTUB_SCHEMA", "database/schema.sql");
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            ConnString = new SqliteConnectionStringBuilder { DataSource = db, Pooling = false }.ToString();
            bool create = !File.Exists(db);
            try
            {
                using var conn = new SqliteConnection(ConnString);
                conn.Open();
                using (var cmd = conn.CreateCommand()) { cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA foreign_keys=ON;"; cmd.ExecuteNonQuery(); }
                if (create)
                {
                    using var cmd = conn.CreateCommand();
                    cmd.CommandText = File.ReadAllText(schema);
                    cmd.ExecuteNonQuery();
                    Console.Error.WriteLine($"created {db} from {schema}");
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot prepare the database: " + e.Message);
                if (create) { SqliteConnection.ClearAllPools(); File.Delete(db); }
                return 1;
            }

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"listening on 127.0.0.1:{port}");
            Console.Out.Flush();
            int spid = 50;
            while (true)
            {
                var client = listener.AcceptTcpClient();
                // Each connection gets its own thread and SQLite connection to the one file, so
                // writers wait on SQLite's whole-database lock (the busy timeout set at login),
                // not on SQL Server's row and page locks.
                var session = new Session(client, (ushort)Interlocked.Increment(ref spid));
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>Token/packet writer: little-endian helpers over a growing buffer.</summary>
    sealed class Tds
    {
        public readonly MemoryStream S = new MemoryStream();
        public void U8(int v) => S.WriteByte((byte)v);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
        public void U64(ulong v) { U32((long)(v & 0xFFFFFFFF)); U32((long)(v >> 32)); }
        public void Bytes(byte[] b) => S.Write(b, 0, b.Length);
        public void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public long Pos => S.Position;
    }

    enum Kind { Int, BigInt, Bit, Decimal, Float, DateTime, NVarChar, VarBinary }

    sealed class Column { public string Name; public Kind Kind; public int Scale; }

    sealed class Session
    {
        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, ignore case/kana/width, sort id 52 (code page 1252).
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
        const int DONE_MORE = 0x1, DONE_ERROR = 0x2, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
        static readonly Encoding Ansi = Encoding.GetEncoding(1252);
        static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);

        readonly TcpClient client;
        readonly NetworkStream net;
        readonly ushort spid;
        int packetSize = 4096;
        SqliteConnection conn;
        sqlite3 db;
        long lastDonePos = -1; // position of the status field of the last DONE* written (to clear DONE_MORE)
        long tranId;

        public Session(TcpClient c, ushort spid) { client = c; net = c.GetStream(); this.spid = spid; client.NoDelay = true; }

        public void Run()
        {
            try
            {
                while (true)
                {
                    int type, status; byte[] msg = ReadMessage(out type, out status);
                    if (msg == null) break;
                    var w = new Tds();
                    lastDonePos = -1;
                    try
                    {
                        // A reset here only rolls back an open transaction. SQL Server's reset
                        // also clears session state, while this stub leaves the rest of the SQLite
                        // connection, such as TEMP tables, in place.
                        if ((status & 0x08) != 0 && db != null && raw.sqlite3_get_autocommit(db) == 0)
                            Exec("ROLLBACK");   // connection reset by the client's pool: drop an open transaction
                        switch (type)
                        {
                            case 18: PreLogin(w); break;
                            case 16: Login(msg, w); break;
                            case 1: Batch(msg, w); break;
                            case 3: Rpc(msg, w); break;
                            case 14: Transaction(msg, w); break;
                            // Requests run to completion before the next message is read, so an
                            // attention only gets its acknowledgement; SQL Server would also
                            // cancel a request still running.
                            case 6: Done(w, DONE, DONE_ATTN, 0, 0); break;
                            // Bulk load and any other request type SQL Server accepts end here as
                            // an error.
                            default: throw new NotSupportedException($"TDS packet type {type} is not supported by this stand-in");
                        }
                    }
                    catch (Exception e) when (type != 16 && e is not IOException)
                    {
                        w = new Tds(); lastDonePos = -1;
                        Error(w, e is SqliteException se ? MapError(se) : 50000, e.Message);
                        Done(w, DONE, DONE_ERROR, 0, 0);
                    }
                    if (lastDonePos >= 0) { w.S.Position = lastDonePos; int st = w.S.ReadByte(); w.S.Position = lastDonePos; w.U8(st & ~DONE_MORE); }
                    Send(w.S.ToArray(), type == 18 || type == 16 ? 4096 : packetSize);
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("session error: " + e); }
            finally { conn?.Dispose(); client.Close(); }
        }

        // ---- packets ----
        void ReadExact(byte[] buf, int off, int n)
        {
            while (n > 0) { int r = net.Read(buf, off, n); if (r <= 0) throw new IOException("closed"); off += r; n -= r; }
        }

        byte[] ReadMessage(out int type, out int status)
        {
            var body = new MemoryStream(); var h = new byte[8]; type = 0; status = 0; bool first = true;
            while (true)
            {
                try { ReadExact(h, 0, 8); } catch (IOException) { if (first) return null; throw; }
                int len = (h[2] << 8) | h[3];
                var p = new byte[len - 8]; ReadExact(p, 0, p.Length);
                if (first) { type = h[0]; status = h[1]; first = false; }
                if (h[0] == 6 && type != 6) { type = 6; body.SetLength(0); } // attention arriving mid-message
                body.Write(p, 0, p.Length);
                if ((h[1] & 1) != 0) return body.ToArray();
            }
        }

        void Send(byte[] data, int size)
        {
            int max = size - 8, off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var pkt = new byte[n + 8];
                pkt[0] = 4; pkt[1] = (byte)(off + n >= data.Length ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8); pkt[4] = (byte)(spid >> 8); pkt[5] = (byte)spid; pkt[6] = id++;
                Buffer.BlockCopy(data, off, pkt, 8, n);
                net.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < data.Length);
        }

        // ---- login ----
        void PreLogin(Tds w)
        {
            // option tokens: VERSION(6 bytes), ENCRYPTION(1: ENCRYPT_NOT_SUP), INSTOPT(1: 0), MARS(1: 0)
            byte[][] opts = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            // Encryption is always answered as not supported, where SQL Server can negotiate TLS,
            // so a client that requires encryption cannot connect.
            byte[] ids = { 0, 1, 2, 4 };
            int off = ids.Length * 5 + 1;
            for (int i = 0; i < ids.Length; i++) { w.U8(ids[i]); w.U8(off >> 8); w.U8(off); w.U8(0); w.U8(opts[i].Length); off += opts[i].Length; }
            w.U8(0xFF);
            foreach (var o in opts) w.Bytes(o);
        }

        void Login(byte[] m, Tds w)
        {
            // The user name and password are never read, so any login succeeds, unlike SQL Server,
            // which authenticates it. The database name is only echoed back, and every name opens
            // the same SQLite file.
            int requested = BitConverter.ToInt32(m, 8);
            int dbOff = BitConverter.ToUInt16(m, 68), dbLen = BitConverter.ToUInt16(m, 70);
            string database = dbLen > 0 ? Encoding.Unicode.GetString(m, dbOff, dbLen * 2) : "master";
            conn = new SqliteConnection(Program.ConnString);
            conn.Open();
            db = conn.Handle;
            Exec("PRAGMA foreign_keys=ON; PRAGMA busy_timeout=30000;");
            if (requested >= 512 && requested <= 32767) packetSize = requested;

            EnvChange(w, 1, t => { t.BVarChar(database); t.BVarChar("master"); });
            EnvChange(w, 7, t => { t.U8(5); t.Bytes(Collation); t.U8(0); });
            var ack = new Tds();
            ack.U8(1); ack.Bytes(new byte[] { 0x74, 0, 0, 4 }); // interface SQL_TSQL, TDS 7.4
            ack.BVarChar("SQLite TDS stand-in"); ack.Bytes(new byte[] { 11, 0, 0, 0 });
            w.U8(0xAD); w.U16((int)ack.Pos); w.Bytes(ack.S.ToArray());
            EnvChange(w, 4, t => { t.BVarChar(packetSize.ToString(CultureInfo.InvariantCulture)); t.BVarChar("4096"); });
            Done(w, DONE, 0, 0, 0);
        }

        static void EnvChange(Tds w, int type, Action<Tds> values)
        {
            var t = new Tds(); t.U8(type); values(t);
            w.U8(0xE3); w.U16((int)t.Pos); w.Bytes(t.S.ToArray());
        }

        void Done(Tds w, byte token, int status, int curCmd, long count)
        {
            w.U8(token); lastDonePos = w.Pos; w.U16(status); w.U16(curCmd); w.U64((ulong)count);
        }

        static void Error(Tds w, int number, string msg)
        {
            var t = new Tds();
            t.U32(number); t.U8(1); t.U8(16); t.UsVarChar(msg); t.BVarChar("sqlserver-stub"); t.BVarChar(""); t.U32(1);
            w.U8(0xAA); w.U16((int)t.Pos); w.Bytes(t.S.ToArray());
        }

        // ---- requests ----
        static int SkipHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

        void Batch(byte[] m, Tds w)
        {
            int h = SkipHeaders(m);
            string sql = Encoding.Unicode.GetString(m, h, m.Length - h);
            if (!Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), w, DONE))
                return;
            if (lastDonePos < 0) Done(w, DONE, 0, 0, 0);
        }

        void Rpc(byte[] m, Tds w)
        {
            var r = new Reader(m, SkipHeaders(m));
            while (r.Pos < m.Length)
            {
                int nameLen = r.U16();
                string proc = nameLen == 0xFFFF ? "#" + r.U16() : r.Str(nameLen);
                r.U16(); // option flags
                var args = new List<KeyValuePair<string, object>>();
                while (r.Pos < m.Length && m[r.Pos] != 0xFF && m[r.Pos] != 0xFE)
                {
                    string name = r.Str(r.U8()); r.U8(); // status flags (output parameters are not supported)
                    args.Add(new KeyValuePair<string, object>(name, r.Value()));
                }
                if (r.Pos < m.Length) r.U8(); // batch separator
                string p = proc.ToLowerInvariant();
                // sp_reset_connection is accepted and does nothing here, while SQL Server resets
                // the session.
                if (p == "#10" || p == "sp_executesql" || p == "sys.sp_executesql")
                {
                    var prms = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    // The second argument, the parameter declarations, is skipped. Values bind by
                    // name with the types they arrived in, and no declared type is checked or
                    // converted as SQL Server would.
                    for (int i = 2; i < args.Count; i++) prms[args[i].Key.TrimStart('@')] = args[i].Value;
                    string sql = args.Count > 0 ? args[0].Value as string ?? "" : "";
                    if (!Execute(sql, prms, w, DONEINPROC)) return;
                }
                else if (p != "sp_reset_connection" && p != "sys.sp_reset_connection")
                {
                    Error(w, 2812, $"Could not find stored procedure '{proc}' (this SQL Server stand-in runs only sp_executesql).");
                    Done(w, DONEPROC, DONE_ERROR, 0, 0); return;
                }
                // The return status is always 0, and no output parameter values are sent back.
                w.U8(0x79); w.U32(0); // RETURNSTATUS 0
                Done(w, DONEPROC, DONE_MORE, 0xE0, 0);
            }
        }

        void Transaction(byte[] m, Tds w)
        {
            int h = SkipHeaders(m), req = BitConverter.ToUInt16(m, h);
            try
            {
                // The isolation level in the request is ignored, since BEGIN IMMEDIATE takes
                // SQLite's write lock for the whole database. Savepoints and any other transaction
                // request only answer DONE.
                if (req == 5) { Exec("BEGIN IMMEDIATE"); long id = ++tranId; EnvChange(w, 8, t => { t.U8(8); t.U64((ulong)id); t.U8(0); }); }
                else if (req == 7 || req == 8)
                {
                    if (raw.sqlite3_get_autocommit(db) == 0) Exec(req == 7 ? "COMMIT" : "ROLLBACK");
                    long id = tranId; EnvChange(w, req == 7 ? 9 : 10, t => { t.U8(0); t.U8(8); t.U64((ulong)id); });
                }
                Done(w, DONE, 0, 0, 0);
            }
            catch (SqliteException e) { Error(w, MapError(e), e.Message); Done(w, DONE, DONE_ERROR, 0, 0); }
        }

        void Exec(string sql)
        {
            using var cmd = conn.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Only two failures get SQL Server numbers: foreign key (547) and unique or primary key
        /// (2627, where SQL Server gives 2601 for a unique index). All else is 50000.
        /// </summary>
        static int MapError(SqliteException e) =>
            e.SqliteExtendedErrorCode == 787 || e.Message.Contains("FOREIGN KEY constraint failed") ? 547 :
            e.SqliteExtendedErrorCode == 2067 || e.SqliteExtendedErrorCode == 1555 || e.Message.Contains("UNIQUE constraint failed") ? 2627 : 50000;

        static readonly Regex FirstWord = new Regex(@"^(?:[\s;]+|--[^\n]*(?:\n|$)|/\*.*?\*/)*(\w*)", RegexOptions.Singleline);
        // session options SqlClient itself puts around a command (CommandBehavior.SchemaOnly/KeyInfo), often without ';'
        static readonly Regex ClientSet = new Regex(@"\bSET\s+(?:FMTONLY|NO_BROWSETABLE|NOCOUNT)\s+(?:ON|OFF)\b\s*;?", RegexOptions.IgnoreCase);

        /// <summary>Runs each statement of sql in turn, writing its result (COLMETADATA/ROW/DONE) or an error.
        /// Returns false after an error (the error and a final DONE are written).</summary>
        bool Execute(string sql, Dictionary<string, object> prms, Tds w, byte doneToken)
        {
            string rest = ClientSet.Replace(sql, ";");
            while (true)
            {
                var fw = FirstWord.Match(rest);
                string word = fw.Groups[1].Value.ToUpperInvariant();
                if (word == "") break;
                // These statements are dropped up to the next ';' or newline. So SET NOCOUNT ON
                // does not stop row counts, USE does not switch database, and a SET variable
                // assignment is lost, all of which SQL Server would act on.
                if (word == "SET" || word == "USE" || word == "GO")
                {   // T-SQL session settings (SET NOCOUNT ON, SET FMTONLY OFF, ...): no meaning here, skipped
                    int end = rest.IndexOfAny(new[] { ';', '\n' }, fw.Length);
                    rest = end < 0 ? "" : rest.Substring(end + 1);
                    continue;
                }
                sqlite3_stmt stmt = null;
                try
                {
                    int rc = raw.sqlite3_prepare_v2(db, rest, out stmt, out string tail);
                    if (rc != raw.SQLITE_OK) SqliteException.ThrowExceptionForRC(rc, db);
                    rest = tail ?? "";
                    if (stmt == null || stmt.IsInvalid) continue;
                    for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
                    {
                        string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string() ?? "";
                        if (!prms.TryGetValue(name.TrimStart('@', ':', '$'), out object v))
                        {
                            Error(w, 137, $"Must declare the scalar variable \"{name}\".");
                            Done(w, doneToken == DONE ? DONE : DONEPROC, DONE_ERROR, 0, 0);
                            return false;
                        }
                        Bind(stmt, i, v);
                    }
                    int ncol = raw.sqlite3_column_count(stmt);
                    var rows = new List<object[]>();
                    int before = raw.sqlite3_total_changes(db);
                    // All rows of a statement are read before any is sent, where SQL Server
                    // streams them.
                    while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                    {
                        var row = new object[ncol];
                        for (int i = 0; i < ncol; i++) row[i] = ColumnValue(stmt, i);
                        rows.Add(row);
                    }
                    if (rc != raw.SQLITE_DONE) SqliteException.ThrowExceptionForRC(rc, db);
                    if (ncol > 0)
                    {
                        var cols = new Column[ncol];
                        // Types come from the declared SQLite type or, for an expression, from its
                        // first non-null value. The same query can so report different types on
                        // different data, unlike SQL Server.
                        for (int i = 0; i < ncol; i++)
                            cols[i] = Describe(raw.sqlite3_column_name(stmt, i).utf8_to_string(), raw.sqlite3_column_decltype(stmt, i).utf8_to_string(), rows, i);
                        WriteResult(w, cols, rows);
                        Done(w, doneToken, DONE_MORE | DONE_COUNT, 0xC1, rows.Count);
                    }
                    else
                    {
                        bool dml = word == "INSERT" || word == "UPDATE" || word == "DELETE" || word == "REPLACE" || word == "WITH";
                        if (dml || raw.sqlite3_total_changes(db) != before)
                        {
                            int cur = word == "INSERT" || word == "REPLACE" ? 0xC3 : word == "DELETE" ? 0xC4 : 0xC5;
                            Done(w, doneToken, DONE_MORE | DONE_COUNT, cur, raw.sqlite3_changes(db));
                        }
                        else Done(w, doneToken, DONE_MORE, 0, 0);
                    }
                }
                catch (SqliteException e)
                {
                    Error(w, MapError(e), e.Message);
                    Done(w, doneToken == DONE ? DONE : DONEPROC, DONE_ERROR, 0, 0);
                    return false;
                }
                finally { stmt?.Dispose(); }
            }
            return true;
        }

        static void Bind(sqlite3_stmt s, int i, object v)
        {
            switch (v)
            {
                case null: raw.sqlite3_bind_null(s, i); break;
                case long l: raw.sqlite3_bind_int64(s, i, l); break;
                case double d: raw.sqlite3_bind_double(s, i, d); break;
                case decimal m:
                    if (m == decimal.Truncate(m) && m >= long.MinValue && m <= long.MaxValue) raw.sqlite3_bind_int64(s, i, (long)m);
                    else raw.sqlite3_bind_double(s, i, (double)m);
                    break;
                case DateTime dt: raw.sqlite3_bind_text(s, i, FormatDate(dt)); break;
                case byte[] b: raw.sqlite3_bind_blob(s, i, b); break;
                default: raw.sqlite3_bind_text(s, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
            }
        }

        /// <summary>
        /// Dates are stored as text with at most milliseconds, so datetime2 digits beyond that are
        /// lost.
        /// </summary>
        static string FormatDate(DateTime dt) =>
            dt.ToString(dt.Millisecond != 0 ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        static object ColumnValue(sqlite3_stmt s, int i)
        {
            switch (raw.sqlite3_column_type(s, i))
            {
                case raw.SQLITE_INTEGER: return raw.sqlite3_column_int64(s, i);
                case raw.SQLITE_FLOAT: return raw.sqlite3_column_double(s, i);
                case raw.SQLITE_TEXT: return raw.sqlite3_column_text(s, i).utf8_to_string();
                case raw.SQLITE_BLOB: return raw.sqlite3_column_blob(s, i).ToArray();
                default: return null;
            }
        }

        // ---- result sets ----
        static Column Describe(string name, string decl, List<object[]> rows, int i)
        {
            var c = new Column { Name = name ?? "" };
            object sample = null;
            foreach (var r in rows) if (r[i] != null) { sample = r[i]; break; }
            string t = (decl ?? "").Trim().ToUpperInvariant();
            int paren = t.IndexOf('(');
            string baseType = (paren >= 0 ? t.Substring(0, paren) : t).Trim();
            switch (baseType)
            {
                case "INT": case "INTEGER": case "SMALLINT": case "TINYINT": case "MEDIUMINT": c.Kind = Kind.Int; break;
                case "BIGINT": c.Kind = Kind.BigInt; break;
                case "BIT": case "BOOLEAN": case "BOOL": c.Kind = Kind.Bit; break;
                case "DECIMAL": case "NUMERIC": case "MONEY": case "SMALLMONEY": c.Kind = Kind.Decimal; break;
                case "FLOAT": case "REAL": case "DOUBLE": case "DOUBLE PRECISION": c.Kind = Kind.Float; break;
                case "DATE": case "DATETIME": case "DATETIME2": case "SMALLDATETIME": c.Kind = Kind.DateTime; break;
                case "": // no declared type (an expression): the type of its values
                    c.Kind = sample is long ? Kind.Int : sample is double ? Kind.Float : sample is byte[] ? Kind.VarBinary : Kind.NVarChar;
                    break;
                default:
                    c.Kind = t.Contains("BLOB") || t.Contains("BINARY") || t == "IMAGE" ? Kind.VarBinary : Kind.NVarChar;
                    break;
            }
            if (c.Kind == Kind.Int)
                foreach (var r in rows) { long? l = ToLong(r[i]); if (l.HasValue && (l < int.MinValue || l > int.MaxValue)) { c.Kind = Kind.BigInt; break; } }
            if (c.Kind == Kind.Decimal)
            {
                var m = Regex.Match(t, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
                if (m.Success) c.Scale = Math.Min(28, int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
                else if (baseType.EndsWith("MONEY")) c.Scale = 4;
                else foreach (var r in rows) { decimal? d = ToDecimal(r[i]); if (d.HasValue) c.Scale = Math.Max(c.Scale, (decimal.GetBits(d.Value)[3] >> 16) & 0xFF); }
            }
            return c;
        }

        static long? ToLong(object v) => v switch
        {
            long l => l,
            double d when d >= long.MinValue && d <= long.MaxValue => (long)d,
            string s when long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) => l,
            _ => null
        };

        static decimal? ToDecimal(object v)
        {
            try
            {
                return v switch
                {
                    long l => l,
                    double d => (decimal)d,
                    string s when decimal.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal m) => m,
                    _ => null
                };
            }
            catch (OverflowException) { return null; }
        }

        static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm" };

        static DateTime? ToDate(object v)
        {
            // A value before 1753, which SQL Server's datetime cannot hold, goes out as NULL, as
            // does text that does not parse as a date.
            if (v is string s && (DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d)
                                  || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                && d.Year >= 1753) return d;
            return null;
        }

        static void WriteResult(Tds w, Column[] cols, List<object[]> rows)
        {
            w.U8(0x81); w.U16(cols.Length);
            foreach (var c in cols)
            {
                // Every column is reported nullable and updatable with no key or identity flags,
                // whatever the table says.
                w.U32(0); w.U16(0x0009); // user type; flags: nullable, updateable (read/write)
                switch (c.Kind)
                {
                    case Kind.Int: w.U8(0x26); w.U8(4); break;
                    case Kind.BigInt: w.U8(0x26); w.U8(8); break;
                    case Kind.Bit: w.U8(0x68); w.U8(1); break;
                    // Decimals always report precision 38, not the declared one.
                    case Kind.Decimal: w.U8(0x6A); w.U8(17); w.U8(38); w.U8(c.Scale); break;
                    case Kind.Float: w.U8(0x6D); w.U8(8); break;
                    case Kind.DateTime: w.U8(0x6F); w.U8(8); break;
                    // Text and binary columns always go as nvarchar(max) and varbinary(max), not
                    // with their declared sizes.
                    case Kind.NVarChar: w.U8(0xE7); w.U16(0xFFFF); w.Bytes(Collation); break;
                    case Kind.VarBinary: w.U8(0xA5); w.U16(0xFFFF); break;
                }
                w.BVarChar(c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name);
            }
            foreach (var row in rows)
            {
                w.U8(0xD1);
                for (int i = 0; i < cols.Length; i++) WriteValue(w, cols[i], row[i]);
            }
        }

        static void WriteValue(Tds w, Column c, object v)
        {
            switch (c.Kind)
            {
                case Kind.Int:
                case Kind.BigInt:
                {
                    long? l = ToLong(v);
                    if (l == null) { w.U8(0); break; }
                    if (c.Kind == Kind.Int) { w.U8(4); w.U32((uint)(int)l.Value); } else { w.U8(8); w.U64((ulong)l.Value); }
                    break;
                }
                case Kind.Bit:
                {
                    long? l = v is string s && bool.TryParse(s.Trim(), out bool b) ? (b ? 1 : 0) : ToLong(v);
                    if (l == null) w.U8(0); else { w.U8(1); w.U8(l.Value != 0 ? 1 : 0); }
                    break;
                }
                case Kind.Decimal:
                {
                    decimal? d = ToDecimal(v);
                    BigInteger mant = 0;
                    if (d.HasValue)
                    {
                        decimal r = Math.Round(d.Value, c.Scale, MidpointRounding.AwayFromZero);
                        int[] bits = decimal.GetBits(r);
                        mant = (((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0])
                               * BigInteger.Pow(10, c.Scale - ((bits[3] >> 16) & 0xFF));
                        // A value needing more than 38 digits at the column's scale is sent as
                        // NULL, since SQL Server's numeric type cannot hold it.
                        if (mant >= BigInteger.Pow(10, 38)) d = null;
                    }
                    if (d == null) { w.U8(0); break; }
                    w.U8(17); w.U8(d.Value < 0 ? 0 : 1);
                    var mb = new byte[16]; mant.ToByteArray(true, false).CopyTo(mb, 0); w.Bytes(mb);
                    break;
                }
                case Kind.Float:
                {
                    double? d = v is long l ? l : v is double x ? x
                        : v is string s && double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double p) ? p : (double?)null;
                    if (d == null) w.U8(0); else { w.U8(8); w.U64((ulong)BitConverter.DoubleToInt64Bits(d.Value)); }
                    break;
                }
                case Kind.DateTime:
                {
                    DateTime? d = ToDate(v);
                    if (d == null) { w.U8(0); break; }
                    int days = (d.Value.Date - SqlEpoch).Days;
                    long ticks = (long)Math.Round(d.Value.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    w.U8(8); w.U32((uint)days); w.U32(ticks);
                    break;
                }
                case Kind.NVarChar:
                case Kind.VarBinary:
                {
                    byte[] b = v switch
                    {
                        null => null,
                        byte[] bytes => c.Kind == Kind.VarBinary ? bytes : Encoding.Unicode.GetBytes(Encoding.UTF8.GetString(bytes)),
                        _ => c.Kind == Kind.NVarChar ? Encoding.Unicode.GetBytes(v is double dd ? dd.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture))
                                                     : Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture))
                    };
                    if (b == null) { w.U64(ulong.MaxValue); break; } // PLP NULL
                    w.U64((ulong)b.Length);
                    if (b.Length > 0) { w.U32(b.Length); w.Bytes(b); }
                    w.U32(0); // PLP terminator
                    break;
                }
            }
        }

        /// <summary>Reads RPC parameter TYPE_INFO + value (MS-TDS 2.2.5) into a CLR value (null for NULL).</summary>
        sealed class Reader
        {
            readonly byte[] m; public int Pos;
            public Reader(byte[] m, int pos) { this.m = m; Pos = pos; }
            public int U8() => m[Pos++];
            public int U16() { int v = BitConverter.ToUInt16(m, Pos); Pos += 2; return v; }
            public uint U32() { uint v = BitConverter.ToUInt32(m, Pos); Pos += 4; return v; }
            public byte[] Take(int n) { var b = new byte[n]; Buffer.BlockCopy(m, Pos, b, 0, n); Pos += n; return b; }
            public string Str(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

            static ulong LE(byte[] b, int off, int n) { ulong v = 0; for (int i = n - 1; i >= 0; i--) v = (v << 8) | b[off + i]; return v; }

            public object Value()
            {
                int type = U8();
                switch (type)
                {
                    // fixed-length types
                    case 0x30: return (long)U8();                                  // tinyint
                    case 0x32: return (long)(U8() != 0 ? 1 : 0);                   // bit
                    case 0x34: return (long)(short)U16();                          // smallint
                    case 0x38: return (long)(int)U32();                            // int
                    case 0x7F: return (long)LE(Take(8), 0, 8);                     // bigint
                    case 0x3B: return (double)BitConverter.ToSingle(Take(4), 0);   // real
                    case 0x3E: return BitConverter.ToDouble(Take(8), 0);           // float
                    case 0x3D: return Fixed(0x6F, Take(8));                        // datetime
                    case 0x3A: return Fixed(0x6F, Take(4));                        // smalldatetime
                    case 0x3C: return Fixed(0x6E, Take(8));                        // money
                    case 0x7A: return Fixed(0x6E, Take(4));                        // smallmoney
                    // BYTELEN types
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        U8(); int n = U8(); return n == 0 ? null : Fixed(type, Take(n));
                    }
                    case 0x37: case 0x3F: case 0x6A: case 0x6C:                    // decimal/numeric
                    {
                        U8(); U8(); int scale = U8(); int n = U8();
                        if (n == 0) return null;
                        byte[] b = Take(n);
                        var mant = new BigInteger(b.AsSpan(1), true, false);
                        // SQL Server keeps all 38 digits; here such a value loses precision as a
                        // double.
                        if (mant.GetByteCount(true) > 12 || scale > 28)   // beyond System.Decimal: as a double
                            return (b[0] == 1 ? 1 : -1) * (double)mant / Math.Pow(10, scale);
                        var mb = new byte[12]; mant.ToByteArray(true, false).CopyTo(mb, 0);
                        return new decimal(BitConverter.ToInt32(mb, 0), BitConverter.ToInt32(mb, 4), BitConverter.ToInt32(mb, 8), b[0] != 1, (byte)scale);
                    }
                    case 0x28: { int n = U8(); return n == 0 ? null : new DateTime(1, 1, 1).AddDays(LE(Take(3), 0, 3)); }  // date
                    case 0x29: case 0x2A: case 0x2B:                               // time, datetime2, datetimeoffset
                    {
                        int scale = U8(), n = U8();
                        if (n == 0) return null;
                        byte[] b = Take(n);
                        int tlen = n - (type == 0x29 ? 0 : 3) - (type == 0x2B ? 2 : 0);
                        long ticks = (long)LE(b, 0, tlen) * (long)Math.Pow(10, 7 - scale);
                        // time and datetimeoffset parameters become text, and date and datetime2 a
                        // DateTime, not the typed values SQL Server keeps.
                        if (type == 0x29) return new TimeSpan(ticks).ToString("c", CultureInfo.InvariantCulture);
                        var dt = new DateTime(1, 1, 1).AddDays(LE(b, tlen, 3)).AddTicks(ticks);
                        if (type == 0x2A) return dt;
                        var off = TimeSpan.FromMinutes((short)LE(b, tlen + 3, 2));
                        return new DateTimeOffset(dt + off, off).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF zzz", CultureInfo.InvariantCulture);
                    }
                    // USHORTLEN types (nvarchar(max)/varchar(max)/varbinary(max) as PLP)
                    case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = U16();
                        bool chars = type != 0xA5 && type != 0xAD;
                        if (chars) Take(5); // collation
                        byte[] b;
                        if (max == 0xFFFF) b = Plp();
                        else { int n = U16(); b = n == 0xFFFF ? null : Take(n); }
                        return Text(type, b);
                    }
                    // LONGLEN types: text, ntext, image
                    case 0x23: case 0x63: case 0x22:
                    {
                        U32(); if (type != 0x22) Take(5);
                        uint n = U32();
                        return Text(type, n == 0xFFFFFFFF ? null : Take((int)n));
                    }
                    default: throw new NotSupportedException($"parameter type 0x{type:X2} is not supported by this stand-in");
                }
            }

            static object Text(int type, byte[] b) =>
                b == null ? null : type == 0xE7 || type == 0xEF || type == 0x63 ? Encoding.Unicode.GetString(b)
                : type == 0xA7 || type == 0xAF || type == 0x23 ? Ansi.GetString(b) : (object)b;

            byte[] Plp()
            {
                ulong total = LE(Take(8), 0, 8);
                if (total == ulong.MaxValue) return null;
                var ms = new MemoryStream();
                for (uint n; (n = U32()) != 0;) ms.Write(Take((int)n), 0, (int)n);
                return ms.ToArray();
            }

            static object Fixed(int type, byte[] b)
            {
                int n = b.Length;
                switch (type)
                {
                    case 0x26: return n == 1 ? (long)b[0] : n == 2 ? (long)BitConverter.ToInt16(b, 0) : n == 4 ? (long)BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                    case 0x68: return (long)(b[0] != 0 ? 1 : 0);
                    case 0x6D: return n == 4 ? (double)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                    case 0x6E: return (n == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                    case 0x6F:
                        if (n == 4) return SqlEpoch.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                        return SqlEpoch.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
                    // A uniqueidentifier is passed on as its text form.
                    case 0x24: return new Guid(b).ToString();
                }
                return null;
            }
        }
    }
}
