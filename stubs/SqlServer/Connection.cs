// Stand-in for Microsoft SQL Server: one client connection. PRELOGIN (no encryption), LOGIN7 with
// a SQL login or Windows sign-in (SSPI), then SQL batches, RPC sp_executesql, transaction manager
// requests and attention; with MultipleActiveResultSets, the sessions that SMUX (MC-SMP) carries.
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServer;

sealed class Connection
{
    readonly TcpClient client;
    readonly Stream network;
    readonly IReadOnlyDictionary<string, Database> databases;
    readonly object sendLock = new();
    /// <summary>Serializes the database work of the sessions that share this connection.</summary>
    readonly object databaseLock = new();
    Database database;
    SqliteConnection sqlite;
    bool inTransaction;
    long transactionId;
    int packetSize = 4096;

    public Connection(TcpClient client, IReadOnlyDictionary<string, Database> databases)
    {
        this.client = client;
        network = client.GetStream();
        this.databases = databases;
    }

    void Write(byte[] bytes)
    {
        lock (sendLock) network.Write(bytes);
    }

    public void Run()
    {
        try
        {
            var channel = new Channel(network, Write);
            if (!Login(channel)) return;
            for (var message = channel.Read(); message != null; message = channel.Read())
                Serve(channel, message);
            if (channel.SmpHeader != null)
                RunSessions(channel.SmpHeader);
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            sqlite?.Dispose();
            client.Dispose();
        }
    }

    bool Login(Channel channel)
    {
        var prelogin = channel.Read();
        if (prelogin == null) return false;
        byte mars = 0;
        for (int at = 0; prelogin.Payload[at] != 0xFF; at += 5)
            if (prelogin.Payload[at] == 4)
                mars = prelogin.Payload[(prelogin.Payload[at + 1] << 8) | prelogin.Payload[at + 2]];
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS.
        var options = new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 4, 4, 0, 38, 0, 1, 0xFF };
        channel.Send(options.Concat(new byte[] { 10, 50, 0x06, 0x40, 0, 0, 2, 0, 0, 0, 0, 0, mars }).ToArray());

        var login = channel.Read();
        if (login == null) return false;
        var payload = login.Payload;
        string Field(int at) => Encoding.Unicode.GetString(payload, BitConverter.ToUInt16(payload, at), BitConverter.ToUInt16(payload, at + 2) * 2);
        packetSize = BitConverter.ToInt32(payload, 8);
        // Field(68) is the LOGIN7 database name. The user name and password fields are never read,
        // so any SQL login is accepted, whereas SQL Server rejects a wrong password with error
        // 18456. An empty database name fails here instead of falling back to the login's default
        // database.
        string name = Field(68);
        int sspiLength = BitConverter.ToUInt16(payload, 80);
        if (sspiLength > 0)
        {
            var challenge = new TokenWriter();
            challenge.Sspi(Ntlm.Challenge(payload.AsSpan(BitConverter.ToUInt16(payload, 78), sspiLength).ToArray()));
            channel.Send(challenge.ToArray());
            // The client's AUTHENTICATE message is read and thrown away; SQL Server would verify
            // it before acknowledging the login.
            if (channel.Read() == null) return false;
        }

        var response = new TokenWriter();
        if (!databases.TryGetValue(name, out database))
        {
            response.Error(4060, $"Cannot open database \"{name}\" requested by the login. The login failed.");
            response.Done(0xFD, TokenWriter.Failed, 0);
            channel.Send(response.ToArray());
            return false;
        }
        sqlite = database.Open();
        response.EnvChange(1, database.Name, "master");
        response.EnvChange(7, TokenWriter.Collation, Array.Empty<byte>());
        response.EnvChange(4, packetSize.ToString(), "4096");
        response.LoginAck();
        response.Done(0xFD, 0, 0);
        channel.Send(response.ToArray());
        channel.PacketSize = packetSize;
        return true;
    }

    void Serve(Channel channel, Message message)
    {
        var response = new TokenWriter();
        lock (databaseLock)
        {
            // The reset-connection status bit 0x08 only rolls back an open transaction here, while
            // SQL Server resets the whole session state, such as SET options and temporary tables.
            if ((message.Status & 0x08) != 0 && inTransaction)
                EndTransaction("ROLLBACK");
            var reader = new PayloadReader(message.Payload);
            switch (message.Type)
            {
                case 0x01:
                    reader.SkipAllHeaders();
                    Execute(response, reader.Text((message.Payload.Length - reader.Position) / 2), new Dictionary<string, object>(), false);
                    break;
                case 0x03:
                    Call(response, reader);
                    break;
                case 0x0E:
                    reader.SkipAllHeaders();
                    ManageTransaction(response, reader.UShort());
                    break;
                // Attention is only acknowledged and cancels nothing. Each message on a channel is
                // served to completion before the next one is read, so the request SQL Server
                // would cancel has already finished.
                case 0x06:
                    response.Done(0xFD, TokenWriter.Attention, 0);
                    break;
                default:
                    response.Error(50000, "Unsupported request type " + message.Type);
                    response.Done(0xFD, TokenWriter.Failed, 0);
                    break;
            }
        }
        channel.Send(response.ToArray());
    }

    /// <summary>An RPC: sp_executesql with its statement, its parameter list and the values.</summary>
    void Call(TokenWriter response, PayloadReader reader)
    {
        reader.SkipAllHeaders();
        ushort nameLength = reader.UShort();
        string procedure = nameLength == 0xFFFF ? (reader.UShort() == 10 ? "sp_executesql" : "?") : reader.Text(nameLength);
        reader.UShort();
        var values = new List<(string Name, object Value)>();
        while (!reader.AtEnd)
        {
            string name = reader.BVarChar();
            reader.Byte();
            values.Add((name, reader.TypedValue()));
        }
        // Only sp_executesql is served. SQL Server would run any procedure that exists, but here
        // every other name gets error 2812 as if it were missing.
        if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
        {
            response.Error(2812, $"Could not find stored procedure '{procedure}'.");
            response.Done(0xFE, TokenWriter.Failed, 0);
            return;
        }
        // The parameter definition string, the second value, is skipped. Declared parameter types
        // are therefore neither checked nor applied as SQL Server would, and the values bind by
        // name as they arrived.
        var parameters = values.Skip(2).ToDictionary(value => value.Name, value => value.Value);
        Execute(response, (string)values[0].Value, parameters, true);
    }

    void Execute(TokenWriter response, string sql, IDictionary<string, object> parameters, bool procedure)
    {
        byte done = procedure ? (byte)0xFF : (byte)0xFD;
        var results = new List<Result>();
        string error = null;
        int number = 0;
        try
        {
            foreach (var result in database.Execute(sqlite, sql, parameters))
                results.Add(result);
        }
        catch (SqliteException e)
        {
            (number, error) = ServerError(e);
        }
        for (int i = 0; i < results.Count; i++)
        {
            var result = results[i];
            ushort more = procedure || i < results.Count - 1 || error != null ? TokenWriter.More : (ushort)0;
            if (result.Columns != null)
            {
                response.Columns(result.Columns);
                foreach (var row in result.Rows)
                    response.Row(result.Columns, row);
                response.Done(done, (ushort)(more | TokenWriter.Counted), result.Rows.Count, result.Command);
            }
            else
                response.Done(done, (ushort)(more | (result.RowCount >= 0 ? TokenWriter.Counted : 0)), Math.Max(result.RowCount, 0), result.Command);
        }
        if (error != null)
        {
            Console.WriteLine("[{0}] error {1}: {2}", database.Name, number, error);
            response.Error(number, error);
            response.Done(done, (ushort)(TokenWriter.Failed | (procedure ? TokenWriter.More : 0)), 0);
        }
        if (procedure)
        {
            response.ReturnStatus(error == null ? 0 : -6);
            response.Done(0xFE, error == null ? (ushort)0 : TokenWriter.Failed, 0);
        }
        else if (results.Count == 0 && error == null)
            response.Done(0xFD, 0, 0);
    }

    /// <summary>The error SQL Server gives for what SQLite refused.</summary>
    static (int Number, string Message) ServerError(SqliteException e)
    {
        var message = e.Message;
        var detail = message.Substring(message.IndexOf(':') + 1).Trim().TrimEnd('.', '\'').Trim();
        var subject = detail.Substring(detail.IndexOf(':') + 1).Trim();
        if (message.Contains("UNIQUE constraint failed"))
        {
            var table = subject.Split('.')[0];
            return (2627, $"Violation of PRIMARY KEY constraint 'PK_{table}'. Cannot insert duplicate key in object '{table}'.");
        }
        if (message.Contains("no such table"))
            return (208, $"Invalid object name '{subject}'.");
        if (message.Contains("no such column"))
            return (207, $"Invalid column name '{subject}'.");
        return (50000, detail);
    }

    /// <summary>Transaction manager requests: begin (5), commit (7), rollback (8).</summary>
    void ManageTransaction(TokenWriter response, ushort request)
    {
        var descriptor = BitConverter.GetBytes(transactionId);
        // Only begin, commit and rollback act. Other transaction manager requests, and the
        // isolation level or name that a begin carries, are ignored and answered with a plain
        // DONE.
        switch (request)
        {
            case 5:
                Run("BEGIN");
                inTransaction = true;
                descriptor = BitConverter.GetBytes(++transactionId);
                response.EnvChange(8, descriptor, Array.Empty<byte>());
                break;
            case 7:
                EndTransaction("COMMIT");
                response.EnvChange(9, Array.Empty<byte>(), descriptor);
                break;
            case 8:
                EndTransaction("ROLLBACK");
                response.EnvChange(10, Array.Empty<byte>(), descriptor);
                break;
        }
        response.Done(0xFD, 0, 0);
    }

    void EndTransaction(string command)
    {
        if (inTransaction) Run(command);
        inTransaction = false;
    }

    void Run(string command)
    {
        using var sql = sqlite.CreateCommand();
        sql.CommandText = command;
        sql.ExecuteNonQuery();
    }

    /// <summary>
    /// MARS: SMUX packets (16-byte header) carry several sessions, each a TDS stream of its own,
    /// served on its own thread. Each DATA packet is answered with an ACK that widens the window.
    /// </summary>
    void RunSessions(byte[] header)
    {
        var sessions = new ConcurrentDictionary<ushort, Session>();
        try
        {
            for (; header != null; header = Channel.ReadExactly(network, 16))
            {
                byte flags = header[1];
                ushort id = BitConverter.ToUInt16(header, 2);
                int length = BitConverter.ToInt32(header, 4);
                uint sequence = BitConverter.ToUInt32(header, 8);
                uint window = BitConverter.ToUInt32(header, 12);
                var data = length > 16 ? Channel.ReadExactly(network, length - 16) : Array.Empty<byte>();
                if (flags == 0x01)
                {
                    var session = sessions[id] = new Session(this, id, window);
                    new Thread(session.Run) { IsBackground = true }.Start();
                }
                else if (sessions.TryGetValue(id, out var session))
                {
                    session.Widen(window);
                    if (flags == 0x08)
                    {
                        session.Incoming.Add(data);
                        session.ReceivedUpTo = sequence;
                        WriteSmp(0x02, id, session.SentUpTo, sequence + 4, Array.Empty<byte>());
                    }
                    else if (flags == 0x04)
                    {
                        session.Incoming.CompleteAdding();
                        sessions.TryRemove(id, out _);
                        WriteSmp(0x04, id, session.SentUpTo, sequence + 4, Array.Empty<byte>());
                    }
                }
            }
        }
        finally
        {
            foreach (var session in sessions.Values)
                session.Incoming.CompleteAdding();
        }
    }

    void WriteSmp(byte flags, ushort id, uint sequence, uint window, byte[] data)
    {
        var packet = new byte[16 + data.Length];
        packet[0] = 0x53;
        packet[1] = flags;
        BitConverter.GetBytes(id).CopyTo(packet, 2);
        BitConverter.GetBytes(packet.Length).CopyTo(packet, 4);
        BitConverter.GetBytes(sequence).CopyTo(packet, 8);
        BitConverter.GetBytes(window).CopyTo(packet, 12);
        data.CopyTo(packet, 16);
        Write(packet);
    }

    sealed class Session
    {
        readonly Connection connection;
        readonly ushort id;
        uint highWater;
        public readonly BlockingCollection<byte[]> Incoming = new();
        public uint SentUpTo, ReceivedUpTo;

        public Session(Connection connection, ushort id, uint window)
        {
            this.connection = connection;
            this.id = id;
            highWater = window;
        }

        public void Widen(uint window)
        {
            lock (this)
            {
                highWater = window;
                Monitor.PulseAll(this);
            }
        }

        void Send(byte[] packet)
        {
            uint sequence;
            lock (this)
            {
                while (SentUpTo + 1 > highWater)
                    Monitor.Wait(this);
                sequence = ++SentUpTo;
            }
            connection.WriteSmp(0x08, id, sequence, ReceivedUpTo + 4, packet);
        }

        public void Run()
        {
            try
            {
                var channel = new Channel(new QueueStream(Incoming), Send) { PacketSize = connection.packetSize };
                for (var message = channel.Read(); message != null; message = channel.Read())
                    connection.Serve(channel, message);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }
    }

    /// <summary>Reads the byte chunks that arrive for one session.</summary>
    sealed class QueueStream : Stream
    {
        readonly BlockingCollection<byte[]> chunks;
        byte[] current = Array.Empty<byte>();
        int offset;

        public QueueStream(BlockingCollection<byte[]> chunks) => this.chunks = chunks;

        public override int Read(byte[] buffer, int at, int count)
        {
            while (offset >= current.Length)
            {
                if (!chunks.TryTake(out current, Timeout.Infinite)) return 0;
                offset = 0;
            }
            int n = Math.Min(count, current.Length - offset);
            Buffer.BlockCopy(current, offset, buffer, at, n);
            offset += n;
            return n;
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    }
}
