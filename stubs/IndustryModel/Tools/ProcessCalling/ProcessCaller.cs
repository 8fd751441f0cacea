// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.ProcessCalling.ProcessCaller: runs a program
// or batch file, its output written to a log file.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Threading;

namespace Autodesk.Map.IM.Tools.ProcessCalling
{
    public class ProcessCaller : IDisposable
    {
        private Process process;
        private StreamWriter log;

        public ProcessCaller(Dispatcher dispatcher)
        {
        }

        public string FileName { get; set; }

        public string WorkingDirectory { get; set; }

        public FileInfo LogFile { get; set; }

        /// <summary>Why the process could not run, or null.</summary>
        public System.Exception FailedExceptionObject { get; private set; }

        public event ThreadExceptionEventHandler Failed;

        public void Start()
        {
            try
            {
                // A batch file runs in the shell (cmd on Windows, sh here).
                var windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
                process = new Process
                {
                    StartInfo = new ProcessStartInfo(windows ? "cmd.exe" : "/bin/sh", windows ? "/c \"" + FileName + "\"" : "\"" + FileName + "\"")
                    {
                        WorkingDirectory = WorkingDirectory,
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true
                    }
                };
                log = LogFile == null ? null : new StreamWriter(LogFile.FullName);
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (this) log?.WriteLine(e.Data); };
                process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (this) log?.WriteLine(e.Data); };
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
            }
            catch (System.Exception e)
            {
                FailedExceptionObject = e;
                Failed?.Invoke(this, new ThreadExceptionEventArgs(e));
            }
        }

        /// <summary>Waits for the process; true when it ran and ended with exit code 0.</summary>
        public bool WaitUntilDone()
        {
            if (process == null || FailedExceptionObject != null)
            {
                return false;
            }
            process.WaitForExit();
            log?.Flush();
            return process.ExitCode == 0;
        }

        /// <summary>Opens the file in the editor the system has for it.</summary>
        public static void OpenFileInDefaultEditor(FileInfo file)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Process.Start(file.FullName);
            }
        }

        public void Dispose()
        {
            log?.Dispose();
            process?.Dispose();
        }
    }
}
