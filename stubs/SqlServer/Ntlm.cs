// Stand-in for Windows sign-in on the SQL Server stand-in: it answers the client's SPNEGO
// NegTokenInit (holding an NTLM NEGOTIATE) with a NegTokenResp holding an NTLM CHALLENGE, and takes
// whatever AUTHENTICATE follows. No password is checked.
using System.Text;

namespace SqlServer;

static class Ntlm
{
    const string Domain = "STANDIN", Computer = "SQLSERVER", DnsDomain = "standin.local", DnsComputer = "sqlserver.standin.local";

    public static byte[] Challenge(byte[] negotiateToken)
    {
        int at = negotiateToken.AsSpan().IndexOf("NTLMSSP\0"u8);
        uint clientFlags = BitConverter.ToUInt32(negotiateToken, at + 12);
        uint flags = (clientFlags & ~0x2u) | 0x800000 | 0x10000;

        var targetName = Encoding.Unicode.GetBytes(Domain);
        var targetInfo = new MemoryStream();
        void Pair(ushort id, byte[] value)
        {
            targetInfo.Write(BitConverter.GetBytes(id));
            targetInfo.Write(BitConverter.GetBytes((ushort)value.Length));
            targetInfo.Write(value);
        }
        Pair(2, Encoding.Unicode.GetBytes(Domain));
        Pair(1, Encoding.Unicode.GetBytes(Computer));
        Pair(4, Encoding.Unicode.GetBytes(DnsDomain));
        Pair(3, Encoding.Unicode.GetBytes(DnsComputer));
        Pair(7, BitConverter.GetBytes(DateTime.UtcNow.ToFileTimeUtc()));
        Pair(0, Array.Empty<byte>());

        const int headerLength = 56;
        var message = new MemoryStream();
        void Field(int length, int offset)
        {
            message.Write(BitConverter.GetBytes((ushort)length));
            message.Write(BitConverter.GetBytes((ushort)length));
            message.Write(BitConverter.GetBytes(offset));
        }
        message.Write("NTLMSSP\0"u8);
        message.Write(BitConverter.GetBytes(2));
        Field(targetName.Length, headerLength);
        message.Write(BitConverter.GetBytes(flags));
        // The server challenge is eight bytes of a new GUID and is not kept, so nothing later
        // checks the client's response against it as Windows would.
        message.Write(Guid.NewGuid().ToByteArray(), 0, 8);
        message.Write(new byte[8]);
        Field((int)targetInfo.Length, headerLength + targetName.Length);
        message.Write(new byte[] { 6, 1, 0xB1, 0x1D, 0, 0, 0, 15 });
        message.Write(targetName);
        message.Write(targetInfo.ToArray());

        // NegTokenResp: negState accept-incomplete, supportedMech NTLM, responseToken.
        var negState = new byte[] { 0xA0, 0x03, 0x0A, 0x01, 0x01 };
        var mech = new byte[] { 0xA1, 0x0C, 0x06, 0x0A, 0x2B, 0x06, 0x01, 0x04, 0x01, 0x82, 0x37, 0x02, 0x02, 0x0A };
        var response = Der(0xA2, Der(0x04, message.ToArray()));
        return Der(0xA1, Der(0x30, negState.Concat(mech).Concat(response).ToArray()));
    }

    static byte[] Der(byte tag, byte[] content)
    {
        var length = content.Length < 0x80 ? new[] { (byte)content.Length }
            : content.Length < 0x100 ? new byte[] { 0x81, (byte)content.Length }
            : new byte[] { 0x82, (byte)(content.Length >> 8), (byte)content.Length };
        return new[] { tag }.Concat(length).Concat(content).ToArray();
    }
}
