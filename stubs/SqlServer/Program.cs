// Stand-in for Microsoft SQL Server: a TDS server on 127.0.0.1 (port 1433) that hands the SQL to
// SQLite, with one database per seed script. It is not SQL Server; it answers what this project's
// parts send through Mono's System.Data.SqlClient.
//
// Start: dotnet run --project stubs/SqlServer -- [--port N] [Name=]seed.sql ...
// A database takes its name from the seed file's name, or from Name= before it, so one script can
// seed several databases.
using System.Net;
using System.Net.Sockets;

namespace SqlServer;

static class Program
{
    static int Main(string[] args)
    {
        int port = 1433;
        var databases = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
        var folder = Path.Combine(Path.GetTempPath(), "sqlserver-stand-in");
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--port") { port = int.Parse(args[++i]); continue; }
            var split = args[i].IndexOf('=');
            var seed = split < 0 ? args[i] : args[i].Substring(split + 1);
            var name = split < 0 ? Path.GetFileNameWithoutExtension(seed) : args[i].Substring(0, split);
            databases[name] = Database.Create(Path.Combine(folder, port.ToString()), name, File.ReadAllText(seed));
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0} with {1}", port, string.Join(", ", databases.Keys));
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Connection(client, databases).Run()) { IsBackground = true }.Start();
        }
    }
}
