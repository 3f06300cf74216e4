// Test helper: starts the drive stand-in (stubs/Drive, built) on a fresh socat pty pair and stops
// both on Dispose. PortName is the program-side end. The test process itself must run with the pty
// shim preloaded (LD_PRELOAD=<repo>/stubs/pty/libptyshim.so), or Mono's SerialPort cannot open it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace WELNORA.Tests
{
    public sealed class DriveFixture : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "welnora-drive-" + Guid.NewGuid().ToString("N"));
        private readonly Process socat, drive;

        public string PortName => Path.Combine(folder, "program");

        public DriveFixture() : this("ESS42.txt", false)
        {
        }

        /// <param name="registerFile">A file in stubs/Drive (ESS42.txt, MSS3.txt) or a full path.</param>
        public DriveFixture(string registerFile, bool can)
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs", "Drive")))
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/')) ?? throw new DirectoryNotFoundException("stubs/Drive");
            stubs = Path.Combine(stubs, "stubs");
            string exe = Directory.GetFiles(Path.Combine(stubs, "Drive", "bin"), "Drive.exe", SearchOption.AllDirectories).OrderBy(File.GetLastWriteTime).Last();
            Directory.CreateDirectory(folder);
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={folder}/program pty,raw,echo=0,link={folder}/drive") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(PortName) && File.Exists(folder + "/drive")); i++)
                Thread.Sleep(50);
            ProcessStartInfo info = new ProcessStartInfo("mono", $"\"{exe}\" {folder}/drive \"{Path.Combine(stubs, "Drive", registerFile)}\"{(can ? " --can" : "")}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            info.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(stubs, "pty", "libptyshim.so");
            drive = Process.Start(info);
            if (drive.StandardOutput.ReadLine() == null)
            {
                Dispose();
                throw new InvalidOperationException("The drive stand-in did not start: " + exe);
            }
        }

        /// <summary>
        /// The drive stops answering; the line (socat) stays.
        /// </summary>
        public void StopDrive()
        {
            drive.Kill();
            drive.WaitForExit();
        }

        public void Dispose()
        {
            foreach (Process process in new[] { drive, socat }.Where(p => !p.HasExited))
            {
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(folder, true);
        }
    }
}
