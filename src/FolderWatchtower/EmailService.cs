/*
 * Sends plain-text email through MailKit, with an optional attached log file. Both Send and
 * SendAsync go through BuildMessage, which validates the SMTP settings and throws
 * InvalidOperationException before any connection is opened. Each then connects with automatic
 * socket security, authenticates only when a user name and password are both present, sends, and
 * disconnects.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using MimeKit;
using MailKit.Net.Smtp;
using MailKit.Security;

namespace FolderWatchtower;

/// <summary>
/// Real SMTP email alert delivery via MailKit.
/// Negotiates the secure socket option automatically on the configured port.
/// </summary>
public sealed class EmailService
{
    /// <summary>Validates SMTP settings before an email send attempt.</summary>
    public static string? ValidateSettings(SmtpSettings smtp, string? password)
    {
        // Checks run in order and only the first failure is returned. A null result means the
        // settings are usable.
        if (string.IsNullOrWhiteSpace(smtp.Host))
            return "SMTP host is required.";
        // A port such as "587" passes. "0", "70000" and "abc" all return the port error.
        if (string.IsNullOrWhiteSpace(smtp.Port) || !int.TryParse(smtp.Port, out var portValue) || portValue <= 0 || portValue > 65535)
            return "SMTP port is invalid.";
        if (string.IsNullOrWhiteSpace(smtp.Sender))
            return "Sender email is required.";
        if (string.IsNullOrWhiteSpace(smtp.To))
            return "Receiver email is required.";
        return null;
    }

    /// <summary>
    /// Sends a plaintext email synchronously (legacy). Prefer <see cref="SendAsync"/>.
    /// </summary>
    public static void Send(
        SmtpSettings smtp,
        string? password,
        string subject,
        string body,
        bool attachLogFile = false,
        string? logFilePath = null)
    {
        // An invalid configuration throws here, before any network activity starts.
        var (message, port) = BuildMessage(smtp, password, subject, body, attachLogFile, logFilePath);

        using var client = new SmtpClient();
        // Connect on the configured port, letting MailKit pick the secure socket option
        client.Connect(smtp.Host, port, SecureSocketOptions.Auto);

        // With an empty user name or password, the message is sent without authentication.
        if (!string.IsNullOrEmpty(smtp.UserName) && !string.IsNullOrEmpty(password))
            client.Authenticate(smtp.UserName, password);

        client.Send(message);
        // Passing true makes MailKit send QUIT before the connection closes.
        client.Disconnect(true);
    }

    /// <summary>
    /// Sends a plaintext email asynchronously. Recommended over <see cref="Send"/> for
    /// UI-thread calls so the window remains responsive during the SMTP handshake.
    /// </summary>
    public static async Task SendAsync(
        SmtpSettings smtp,
        string? password,
        string subject,
        string body,
        bool attachLogFile = false,
        string? logFilePath = null)
    {
        var (message, port) = BuildMessage(smtp, password, subject, body, attachLogFile, logFilePath);

        using var client = new SmtpClient();
        // The async path uses the same connect, authenticate, send and disconnect order as Send.
        await client.ConnectAsync(smtp.Host, port, SecureSocketOptions.Auto);

        if (!string.IsNullOrEmpty(smtp.UserName) && !string.IsNullOrEmpty(password))
            await client.AuthenticateAsync(smtp.UserName, password);

        await client.SendAsync(message);
        await client.DisconnectAsync(true);
    }

    private static (MimeMessage Message, int Port) BuildMessage(
        SmtpSettings smtp,
        string? password,
        string subject,
        string body,
        bool attachLogFile,
        string? logFilePath)
    {
        var validationError = ValidateSettings(smtp, password);
        if (validationError is not null)
            throw new InvalidOperationException(validationError);

        // int.Parse cannot fail here because ValidateSettings has already confirmed that the port
        // parses.
        var port = int.Parse(smtp.Port);
        var message = new MimeMessage();
        // Both addresses use an empty display name, so only the raw address is shown.
        message.From.Add(new MailboxAddress("", smtp.Sender));
        message.To.Add(new MailboxAddress("", smtp.To));
        message.Subject = subject;

        var textBody = new TextPart("plain") { Text = body };
        message.Body = textBody;

        // If the attachment was requested but the path is empty or the file does not exist, the
        // message goes out with just the text body and no error.
        if (attachLogFile && !string.IsNullOrEmpty(logFilePath) && File.Exists(logFilePath))
        {
            var multipart = new Multipart("mixed");
            multipart.Add(textBody);

            // The whole log file is read into memory, so the file itself is not held open while
            // the message is sent.
            var stream = new MemoryStream(File.ReadAllBytes(logFilePath));
            // The attachment is labelled text/plain, takes its name from the log file, and is sent
            // Base64-encoded.
            var attachment = new MimePart("text", "plain")
            {
                Content = new MimeContent(stream, ContentEncoding.Default),
                ContentDisposition = new ContentDisposition("attachment"),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = Path.GetFileName(logFilePath)
            };
            multipart.Add(attachment);
            message.Body = multipart;
        }

        return (message, port);
    }
}
