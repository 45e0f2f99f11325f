/*
 * Queries and controls the Windows service named FolderWatchtower. Status queries open a
 * ServiceController and turn any exception into false or null. Start and Stop run sc.exe through
 * the shell with the runas verb, which asks for elevation, and report success from its exit code.
 */
using System.ServiceProcess;

namespace FolderWatchtower;

public static class ServiceHelper
{
    public const string ServiceName = "FolderWatchtower";

    public static bool IsInstalled()
    {
        try
        {
            using var sc = new ServiceController(ServiceName);
            _ = sc.Status; // triggers exception if not installed
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static ServiceControllerStatus? GetStatus()
    {
        try
        {
            using var sc = new ServiceController(ServiceName);
            return sc.Status;
        }
        catch
        {
            // Null means the status could not be read, which IsRunning treats as not running.
            return null;
        }
    }

    public static bool IsRunning() => GetStatus() == ServiceControllerStatus.Running;

    public static bool Start()
    {
        return RunScCommand("start");
    }

    public static bool Stop()
    {
        return RunScCommand("stop");
    }

    private static bool RunScCommand(string command)
    {
        try
        {
            using var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "sc.exe",
                Arguments = $"{command} {ServiceName}",
                Verb = "runas",
                UseShellExecute = true,
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
            });
            // If sc.exe is still running after ten seconds, reading ExitCode throws, and the catch
            // below returns false.
            process?.WaitForExit(10000);
            // A null process also gives false, because a null exit code never equals 0.
            return process?.ExitCode == 0;
        }
        catch (Exception ex)
        {
            AppLogger.LogError($"ServiceHelper.{command}", ex);
            return false;
        }
    }
}
