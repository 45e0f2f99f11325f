/*
 * Appends diagnostics to three text files under the application data folder: a multi-line error
 * report with its chain of inner exceptions, a one-line debug trace, and an email log that takes
 * both plain lines and short error reports. Each method looks up its path from AppPaths, takes the
 * lock for that file, opens a writer in append mode, writes, and closes it before the lock is
 * released. Any failure, including one while resolving the path, is caught and dropped, so callers
 * never see an exception from logging.
 */
using System;
using System.Collections.Concurrent;
using System.IO;

namespace FolderWatchtower;

public static class AppLogger
{
    /// <summary>
    /// There is one lock per target file, so writers to the same file are serialized while writers
    /// to different files do not wait on each other. LogEmail and LogEmailError both write to the
    /// email log, so they share _emailLock.
    /// </summary>
    private static readonly object _errorLock = new();
    private static readonly object _debugLock = new();
    private static readonly object _emailLock = new();

    public static void LogError(string source, Exception exception)
    {
        // The path lookup is inside the try as well, so an exception thrown while AppPaths first
        // initializes is also swallowed.
        try
        {
            var path = AppPaths.ErrorLog;
            lock (_errorLock)
            {
                // The file is opened and closed on every call, so no handle stays open between
                // entries.
                using var w = new StreamWriter(path, append: true);
                w.WriteLine($"???????????????????????????????????????????");
                w.WriteLine($"  {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
                w.WriteLine($"  Source: {source}");
                w.WriteLine($"  Type:   {exception.GetType().FullName}");
                w.WriteLine($"  Message: {exception.Message}");
                w.WriteLine($"  Stack Trace:");
                w.WriteLine(exception.StackTrace);

                // Walks the whole InnerException chain and numbers each level from 1. For example,
                // A wrapping B wrapping C writes A's block, then "#1" for B and "#2" for C.
                var inner = exception.InnerException;
                var innerIndex = 1;
                while (inner is not null)
                {
                    w.WriteLine($"  --- Inner Exception #{innerIndex} ---");
                    w.WriteLine($"  Type:   {inner.GetType().FullName}");
                    w.WriteLine($"  Message: {inner.Message}");
                    w.WriteLine(inner.StackTrace);
                    inner = inner.InnerException;
                    innerIndex++;
                }

                w.WriteLine();
            }
        }
        catch
        {
            /* swallow ù logging must never crash the app */
        }
    }

    public static void LogDebug(string message)
    {
        try
        {
            var path = AppPaths.DebugLog;
            lock (_debugLock)
            {
                using var w = new StreamWriter(path, append: true);
                // Uses the default DateTime format of the current culture, unlike the fixed
                // formats used by the other two log methods.
                w.WriteLine($"{DateTime.Now}: {message}");
            }
        }
        catch
        {
            /* swallow */
        }
    }

    public static void LogEmail(string message)
    {
        try
        {
            var path = AppPaths.EmailDiagLog;
            lock (_emailLock)
            {
                using var w = new StreamWriter(path, append: true);
                w.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}  {message}");
            }
        }
        catch
        {
            /* swallow */
        }
    }

    public static void LogEmailError(string source, Exception exception)
    {
        try
        {
            var path = AppPaths.EmailDiagLog;
            lock (_emailLock)
            {
                using var w = new StreamWriter(path, append: true);
                w.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}  ERROR [{source}]");
                w.WriteLine($"  Type:    {exception.GetType().FullName}");
                w.WriteLine($"  Message: {exception.Message}");
                w.WriteLine($"  Stack:   {exception.StackTrace}");
                var inner = exception.InnerException;
                var innerIdx = 1;
                while (inner is not null)
                {
                    // Each inner exception is written as one line with its type and message,
                    // without its stack trace.
                    w.WriteLine($"  --- Inner #{innerIdx}: {inner.GetType().FullName}: {inner.Message}");
                    inner = inner.InnerException;
                    innerIdx++;
                }
                w.WriteLine();
            }
        }
        catch
        {
            /* swallow ù logging must never crash the app */
        }
    }
}
