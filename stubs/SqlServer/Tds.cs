// Stand-in for Microsoft SQL Server: the parts of MS-TDS that the stand-in reads and writes.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServer;

sealed record Message(byte Type, byte Status, byte[] Payload);

/// <summary>
/// TDS messages over a byte stream: packets of up to the packet size, the last one flagged as the
/// end of the message.
/// </summary>
sealed class Channel
{
    readonly Stream input;
    readonly Action<byte[]> output;
    public int PacketSize = 4096;
    /// <summary>Set when the stream turned out to carry SMUX (MARS) packets instead.</summary>
    public byte[] SmpHeader;

    public Channel(Stream input, Action<byte[]> output)
    {
        this.input = input;
        this.output = output;
    }

    public static byte[] ReadExactly(Stream stream, int count)
    {
        var buffer = new byte[count];
        for (int done = 0; done < count;)
        {
            int read = stream.Read(buffer, done, count - done);
            if (read <= 0)
            {
                if (done == 0) return null;
                throw new EndOfStreamException();
            }
            done += read;
        }
        return buffer;
    }

    public Message Read()
    {
        var payload = new MemoryStream();
        byte type, status = 0;
        byte[] header;
        do
        {
            header = ReadExactly(input, 8);
            if (header == null) return null;
            if (header[0] == 0x53 && payload.Length == 0)
            {
                SmpHeader = header.Concat(ReadExactly(input, 8)).ToArray();
                return null;
            }
            type = header[0];
            status |= header[1];
            payload.Write(ReadExactly(input, (header[2] << 8 | header[3]) - 8) ?? Array.Empty<byte>());
        }
        while ((header[1] & 1) == 0);
        return new Message(type, status, payload.ToArray());
    }

    /// <summary>Sends a tabular result (type 4).</summary>
    public void Send(byte[] payload)
    {
        int room = PacketSize - 8;
        byte packetId = 1;
        for (int offset = 0; ; offset += room)
        {
            int count = Math.Min(room, payload.Length - offset);
            bool last = offset + count >= payload.Length;
            var packet = new byte[count + 8];
            packet[0] = 4;
            packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)((count + 8) >> 8);
            packet[3] = (byte)(count + 8);
            // Every packet carries a fixed SPID of 51, where SQL Server puts the id of each
            // connection's own session.
            packet[5] = 51;
            packet[6] = packetId++;
            Buffer.BlockCopy(payload, offset, packet, 8, count);
            output(packet);
            if (last) break;
        }
    }
}

/// <summary>Reads a request's payload: little-endian numbers, UCS-2 text and typed values.</summary>
sealed class PayloadReader
{
    readonly byte[] data;
    public int Position;

    public PayloadReader(byte[] data, int position = 0)
    {
        this.data = data;
        Position = position;
    }

    public bool AtEnd => Position >= data.Length;
    public byte Byte() => data[Position++];
    public ushort UShort() => (ushort)(data[Position++] | data[Position++] << 8);
    public int Int() { int value = BitConverter.ToInt32(data, Position); Position += 4; return value; }
    public long Long() { long value = BitConverter.ToInt64(data, Position); Position += 8; return value; }
    public byte[] Bytes(int count) { var value = data.AsSpan(Position, count).ToArray(); Position += count; return value; }
    public string Text(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BVarChar() => Text(Byte());

    /// <summary>Skips ALL_HEADERS, which leads every request since TDS 7.2.</summary>
    public void SkipAllHeaders() => Position += BitConverter.ToInt32(data, Position);

    /// <summary>A TYPE_INFO followed by its value (RPC parameters).</summary>
    public object TypedValue()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x30: return Byte();
            case 0x32: return Byte() != 0;
            case 0x34: return (short)UShort();
            case 0x38: return Int();
            case 0x7F: return Long();
            case 0x3E: return BitConverter.Int64BitsToDouble(Long());
            case 0x3D: return DateTimeValue(8);
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
            {
                Byte();
                int length = Byte();
                if (length == 0) return null;
                switch (type)
                {
                    case 0x26: return length switch { 1 => Byte(), 2 => (short)UShort(), 4 => Int(), _ => (object)Long() };
                    case 0x68: return Byte() != 0;
                    case 0x6D: return length == 4 ? BitConverter.ToSingle(Bytes(4)) : BitConverter.Int64BitsToDouble(Long());
                    case 0x6E: return length == 4 ? Int() / 10000m : ((long)(uint)Int() << 32 | (uint)Int()) / 10000m;
                    case 0x24: return new Guid(Bytes(16));
                    default: return DateTimeValue(length);
                }
            }
            case 0x6A: case 0x6C:
            {
                Byte();
                Byte();
                byte scale = Byte();
                int length = Byte();
                if (length == 0) return null;
                bool positive = Byte() == 1;
                var magnitude = new BigInteger(Bytes(length - 1), isUnsigned: true);
                var value = (decimal)magnitude / (decimal)BigInteger.Pow(10, scale);
                return positive ? value : -value;
            }
            case 0x28: case 0x29: case 0x2A: case 0x2B:
            {
                byte scale = type == 0x28 ? (byte)0 : Byte();
                int length = Byte();
                if (length == 0) return null;
                long ticks = 0;
                if (type != 0x28)
                {
                    var time = Bytes(scale <= 2 ? 3 : scale <= 4 ? 4 : 5);
                    long units = 0;
                    for (int i = time.Length - 1; i >= 0; i--) units = units << 8 | time[i];
                    ticks = units * (long)Math.Pow(10, 7 - scale);
                }
                var days = type == 0x29 ? null : Bytes(3);
                var date = days == null ? DateTime.MinValue : DateTime.MinValue.AddDays(days[0] | days[1] << 8 | days[2] << 16);
                if (type == 0x2B) UShort();
                return date.AddTicks(ticks);
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
            {
                ushort maxLength = UShort();
                bool text = type != 0xA5 && type != 0xAD;
                if (text) Bytes(5);
                byte[] bytes;
                if (maxLength == 0xFFFF)
                {
                    if (Long() == -1) return null;
                    var chunks = new MemoryStream();
                    for (int chunk = Int(); chunk != 0; chunk = Int())
                        chunks.Write(Bytes(chunk));
                    bytes = chunks.ToArray();
                }
                else
                {
                    ushort length = UShort();
                    if (length == 0xFFFF) return null;
                    bytes = Bytes(length);
                }
                if (!text) return bytes;
                return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            }
            default:
                // Parameter types not listed here throw NotSupportedException, while SQL Server
                // also accepts other TYPE_INFO forms such as xml.
                throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
        }
    }

    DateTime DateTimeValue(int length)
    {
        var epoch = new DateTime(1900, 1, 1);
        if (length == 4) return epoch.AddDays(UShort()).AddMinutes(UShort());
        int days = Int();
        uint ticks = (uint)Int();
        return epoch.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
    }
}

/// <summary>Writes the tokens of a response.</summary>
sealed class TokenWriter
{
    /// <summary>SQL_Latin1_General_CP1_CI_AS.</summary>
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly MemoryStream buffer = new();

    public byte[] ToArray() => buffer.ToArray();
    public void Byte(byte value) => buffer.WriteByte(value);
    public void Bytes(byte[] value) => buffer.Write(value);
    public void UShort(int value) => Bytes(BitConverter.GetBytes((ushort)value));
    public void Int(int value) => Bytes(BitConverter.GetBytes(value));
    public void Long(long value) => Bytes(BitConverter.GetBytes(value));
    public void BVarChar(string value) { Byte((byte)value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }
    public void UsVarChar(string value) { UShort(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }

    /// <summary>A token whose body starts with its two-byte length.</summary>
    void Token(byte token, Action<TokenWriter> body)
    {
        var inner = new TokenWriter();
        body(inner);
        var bytes = inner.ToArray();
        Byte(token);
        UShort(bytes.Length);
        Bytes(bytes);
    }

    public void EnvChange(byte type, string newValue, string oldValue) =>
        Token(0xE3, w => { w.Byte(type); w.BVarChar(newValue); w.BVarChar(oldValue); });

    public void EnvChange(byte type, byte[] newValue, byte[] oldValue) =>
        Token(0xE3, w => { w.Byte(type); w.Byte((byte)newValue.Length); w.Bytes(newValue); w.Byte((byte)oldValue.Length); w.Bytes(oldValue); });

    /// <summary>LOGINACK for TDS 7.4 from a SQL Server 2008 R2 (10.50.1600).</summary>
    public void LoginAck() => Token(0xAD, w =>
    {
        w.Byte(1);
        w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.BVarChar("Microsoft SQL Server");
        w.Bytes(new byte[] { 10, 50, 0x06, 0x40 });
    });

    public void Sspi(byte[] token)
    {
        Byte(0xED);
        UShort(token.Length);
        Bytes(token);
    }

    public void Error(int number, string message) => Token(0xAA, w =>
    {
        w.Int(number);
        w.Byte(1);
        w.Byte(16);
        w.UsVarChar(message);
        w.BVarChar("localhost");
        w.BVarChar("");
        w.Int(1);
    });

    public const ushort More = 0x1, Failed = 0x2, Counted = 0x10, Attention = 0x20;

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
    public void Done(byte token, ushort status, long rowCount, ushort command = 0)
    {
        Byte(token);
        UShort(status);
        UShort(command);
        Long(rowCount);
    }

    public void ReturnStatus(int value)
    {
        Byte(0x79);
        Int(value);
    }

    public void Columns(Column[] columns)
    {
        Byte(0x81);
        UShort(columns.Length);
        foreach (var column in columns)
        {
            Int(0);
            UShort(0x0009);
            switch (column.Type)
            {
                case SqlType.Int: Byte(0x26); Byte(4); break;
                case SqlType.BigInt: Byte(0x26); Byte(8); break;
                case SqlType.Float: Byte(0x6D); Byte(8); break;
                case SqlType.Bit: Byte(0x68); Byte(1); break;
                case SqlType.Decimal: Byte(0x6A); Byte(17); Byte(column.Precision); Byte(column.Scale); break;
                case SqlType.DateTime: Byte(0x6F); Byte(8); break;
                case SqlType.NChar: Byte(0xEF); UShort(column.Length * 2); Bytes(Collation); break;
                default: Byte(0xE7); UShort(8000); Bytes(Collation); break;
            }
            BVarChar(column.Name);
        }
    }

    public void Row(Column[] columns, object[] values)
    {
        Byte(0xD1);
        for (int i = 0; i < columns.Length; i++)
        {
            var value = values[i];
            var column = columns[i];
            bool isNull = value == null || value == DBNull.Value;
            var culture = CultureInfo.InvariantCulture;
            switch (column.Type)
            {
                case SqlType.Int: if (isNull) Byte(0); else { Byte(4); Int(Convert.ToInt32(value, culture)); } break;
                case SqlType.BigInt: if (isNull) Byte(0); else { Byte(8); Long(Convert.ToInt64(value, culture)); } break;
                case SqlType.Float: if (isNull) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(value, culture))); } break;
                case SqlType.Bit: if (isNull) Byte(0); else { Byte(1); Byte((byte)(Convert.ToInt64(value, culture) != 0 ? 1 : 0)); } break;
                case SqlType.Decimal:
                    if (isNull) { Byte(0); break; }
                    var number = Math.Round(Convert.ToDecimal(value, culture), column.Scale);
                    var magnitude = new BigInteger(Math.Abs(number) * (decimal)Math.Pow(10, column.Scale));
                    var bytes = new byte[16];
                    magnitude.TryWriteBytes(bytes, out _, isUnsigned: true);
                    Byte(17);
                    Byte((byte)(number < 0 ? 0 : 1));
                    Bytes(bytes);
                    break;
                case SqlType.DateTime:
                    if (isNull) { Byte(0); break; }
                    var time = value is string text ? DateTime.Parse(text, culture) : Convert.ToDateTime(value, culture);
                    var since = time - new DateTime(1900, 1, 1);
                    Byte(8);
                    Int(since.Days);
                    Int((int)Math.Round((since - TimeSpan.FromDays(since.Days)).TotalMilliseconds * 0.3));
                    break;
                default:
                    if (isNull) { UShort(0xFFFF); break; }
                    var textBytes = Encoding.Unicode.GetBytes(Convert.ToString(value, culture));
                    UShort(textBytes.Length);
                    Bytes(textBytes);
                    break;
            }
        }
    }
}
