/*
 * Declares the event payloads passed between components. SendEmailRequestedEventArgs carries a log
 * line, subject, body and attach flag, all set once in its constructor.
 */
using System;

namespace FolderWatchtower;

public class SettingsChangedEventArgs : EventArgs { }

public class SendEmailRequestedEventArgs : EventArgs
{
    public string LogLine { get; }
    public string Subject { get; }
    public string Body { get; }
    public bool AttachLogFile { get; }

    /// <summary>
    /// attachLogFile defaults to false, so callers that do not pass it request a message without an
    /// attachment.
    /// </summary>
    public SendEmailRequestedEventArgs(string logLine, string subject,
        string body, bool attachLogFile = false)
    {
        LogLine = logLine;
        Subject = subject;
        Body = body;
        AttachLogFile = attachLogFile;
    }
}
