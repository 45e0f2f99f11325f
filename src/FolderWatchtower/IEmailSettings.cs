/*
 * Exposes the subject line and the template text that an email sender reads.
 */
namespace FolderWatchtower;

public interface IEmailSettings
{
    string EmailSubject { get; }
    string TemplateText { get; }
}
