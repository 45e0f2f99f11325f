/*
 * Adapts SMTP settings to IEmailSettings, using "Folder Watch Log" as the subject whenever the
 * configured title is null, empty or whitespace.
 */
namespace FolderWatchtower;

public class SettingsEmailConfig : IEmailSettings
{
    private readonly SmtpSettings _smtp;

    public SettingsEmailConfig(SmtpSettings smtp)
    {
        _smtp = smtp;
    }

    public string EmailSubject => string.IsNullOrWhiteSpace(_smtp.EmailTitle)
        ? "Folder Watch Log"
        : _smtp.EmailTitle;

    public string TemplateText => _smtp.Template;
}
