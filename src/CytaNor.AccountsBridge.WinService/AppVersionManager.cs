/*
 * Runs an external updater executable from the service's own folder, first in a check-only mode
 * and, when that reports an update, again to perform it. CheckForNewVersion drives the sequence: a
 * bounded check run, then killing the desktop client processes, then starting the update run
 * without waiting for it. The caller learns only whether an update was started.
 */
using System;
using System.Diagnostics;
using System.IO;
using NLog;

namespace CytaNor.AccountsBridge.WinService
{
    public interface IAppVersionManager
    {
        bool CheckForNewVersion();
    }

    public class AppVersionManager : IAppVersionManager
    {
        private const string WyUpdateExeName = "wyUpdate.exe";
        private const string WpfClientProcessName = "CytaNor.AccountsBridge.Wpf";
        
        private const int OneMinuteInMilliseconds = 60 * 1000;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public bool CheckForNewVersion()
        {
            // The check process gets at most one minute, and a run still going after that counts
            // as no new version.
            var newVersionFound = CheckForNewVersionInternal();
            if (!newVersionFound)
            {
                return false;
            }
            // Client processes matching the name are killed before the update starts, and any
            // failure here is only logged, so the update still launches.
            KillUiProcesses();
            RunAppUpdate();
            
            return true;
        }

        private static void KillUiProcesses()
        {
            try
            {
                var processes = Process.GetProcessesByName(WpfClientProcessName);
                foreach (var process in processes)
                {
                    // An exception here ends the loop, so any remaining matching processes are
                    // left running.
                    process.Kill();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error killing UI processes");
            }
        }

        private void RunAppUpdate()
        {
            const string arguments = "/fromservice"; //no switch, ie. fromservice=True
            var process = CreateProcess(arguments);
            Logger.Info("Application update to new version process starting...");
            // Start returns once the process is launched, so nothing here waits for the update or
            // reads its exit code.
            process.Start();
        }

        private Process CreateProcess(string arguments)
        {
            // Resolved against the application base directory rather than the current working
            // directory.
            var executableName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WyUpdateExeName);
            return new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = executableName,
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = false,
                    CreateNoWindow = true
                }
            };
        }

        private bool CheckForNewVersionInternal()
        {
            const string arguments = "/quickcheck /justcheck /noerr";
            using var process = CreateProcess(arguments);
            process.Start();
            // Only an exit within the timeout with code 2 counts as an available update, and
            // HasExited is checked first because reading ExitCode throws while the process is
            // still running.
            process.WaitForExit(OneMinuteInMilliseconds);
            //https://www.wyday.com/limelm/help/updater-return-values/#codes
            return process.HasExited && process.ExitCode == 2;
        }
    }
}
