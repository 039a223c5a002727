/*
 * Finds the repository root once and offers two ways to run a part. Run and Mono start a built exe
 * under mono and return its standard output; Capture swaps Console.Out around an action run in
 * process. Both turn CRLF into LF, so expectations use "\n". Test parallelization is switched off
 * for the whole assembly, and Capture replaces the process-wide Console.Out.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the parts as their users do: a console program under mono, or code with the console
    /// captured.
    /// </summary>
    static class Part
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // BaseDirectory ends with '/', which is trimmed so GetDirectoryName moves up a level.
            // If no folder holds the .slnx, dir reaches null and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "ProofsAndAlgorithms.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>Runs NNN_Name/bin/Debug/NNN_Name.exe under mono with stdin closed.</summary>
        public static string Run(string part, string arguments = "")
        {
            return Mono(Path.Combine(Root, part, "bin", "Debug", part + ".exe"), arguments);
        }

        public static string Mono(string exe, string arguments)
        {
            var start = new ProcessStartInfo("mono", exe + " " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = Root,
            };
            // Makes mono write UTF-8, matching StandardOutputEncoding, for the Japanese output.
            start.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (var process = Process.Start(start))
            {
                process.StandardInput.Close();
                // Standard error drains asynchronously while standard output is read to the end,
                // so a full pipe on either side cannot stall the child.
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A non-zero exit fails the test and shows both streams as the message.
                Assert.True(process.ExitCode == 0, output + error.Result);
                return output.Replace("\r\n", "\n");
            }
        }

        /// <summary>What the action writes to the console.</summary>
        public static string Capture(Action action)
        {
            var old = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(old); }
            return writer.ToString().Replace("\r\n", "\n");
        }
    }
}
