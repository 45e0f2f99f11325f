/*
 * Exercises the non-UI core: settings persistence and migration from the legacy XML file, the
 * watch service's mask and attribute filtering, folder errors and log archiving, the option and
 * SMTP adapters, the error log, email sending and validation, and password storage. Several tests
 * read and write the same AppPaths files, so each one deletes or rewrites the files its assertions
 * depend on before it starts. Watcher tests collect FileEventLogged events in a ConcurrentQueue
 * because the handler can run on a thread other than the test's. They then poll with WaitFor and
 * pause briefly, so a wrongly passed extra event still arrives in time for Assert.Single.
 */
using System.Collections.Concurrent;
using static FolderWatchtower.Tests.TestSupport;

namespace FolderWatchtower.Tests;

public class CoreTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so Init runs before every test method in this
    /// class.
    /// </summary>
    public CoreTests() => Init();

    [Fact]
    public void SettingsAreSavedLoadedAndMigratedFromLegacyXml()
    {
        var settings = new AppSettings();
        settings.Watch.MonitoredFolders = new() { "/data/a" };
        settings.Options.Include = "*.txt";
        settings.Smtp.Host = "mail.example";
        SettingsManager.Save(settings);
        var loaded = SettingsManager.Load();
        Assert.Equal(new[] { "/data/a" }, loaded.Watch.MonitoredFolders);
        Assert.Equal("*.txt", loaded.Options.Include);
        Assert.Equal("mail.example", loaded.Smtp.Host);

        // Deleting the JSON file makes Load read the legacy XML. That XML holds a blank folder
        // entry that must be dropped, the value "maybe" for a boolean that must come out false,
        // and Interval2, which must map onto EveryHours.
        File.Delete(AppPaths.SettingsJson);
        File.WriteAllText(AppPaths.LegacySettingsXml,
            "<Settings><UCWatch><Subfolders>True</Subfolders><MonitoredFolders><F>/x</F><F> </F><F>/y</F></MonitoredFolders></UCWatch>" +
            "<UCOption><Lang>DEU</Lang><Notification>maybe</Notification></UCOption><UCSMTP><Port>25</Port><Interval2>True</Interval2></UCSMTP></Settings>");
        try
        {
            var migrated = SettingsManager.Load();
            Assert.True(migrated.Watch.Subfolders);
            Assert.Equal(new[] { "/x", "/y" }, migrated.Watch.MonitoredFolders);
            Assert.Equal("DEU", migrated.Options.Lang);
            Assert.False(migrated.Options.Notification);
            Assert.Equal("25", migrated.Smtp.Port);
            Assert.True(migrated.Smtp.EveryHours);
            // Load must write the migrated settings out as JSON, so later loads no longer depend
            // on the XML file.
            Assert.True(File.Exists(AppPaths.SettingsJson));
            Assert.Equal("DEU", SettingsManager.ReadLanguage());
        }
        finally
        {
            // Removing the legacy file stops later tests from migrating it again.
            File.Delete(AppPaths.LegacySettingsXml);
        }
    }

    [Fact]
    public void UnreadableSettingsFallBackToDefaults()
    {
        // Malformed JSON must not make Load throw. It must return defaults instead, and ENG is the
        // default language.
        File.WriteAllText(AppPaths.SettingsJson, "{ not json");
        var loaded = SettingsManager.Load();
        Assert.Equal("ENG", loaded.Options.Lang);
        Assert.Equal("ENG", SettingsManager.ReadLanguage());
        File.Delete(AppPaths.SettingsJson);
    }

    [Fact]
    public void WatcherHonoursIncludeMasksAndAttributeExclusions()
    {
        ResetLog();
        var folder = NewFolder();
        // The include list is separated by "; ", and its ".log" entry has no wildcard. ReadOnly
        // set to true excludes files that carry the read-only attribute.
        var options = new OptionSettings { IncludeCheck = true, Include = "*.txt; .log", ReadOnly = true };
        using var service = new WatchService(new SettingsFileFilter(options));
        var logged = new ConcurrentQueue<FileEventArgs>();
        service.FileEventLogged += (_, e) => logged.Enqueue(e);
        service.Configure(true, false, false, false, false);
        service.Start(new[] { folder });

        // Three cases: skipped.doc fails the include masks, readonly.txt matches "*.txt" but is
        // read-only, and kept.LOG should match ".log" regardless of case.
        File.WriteAllText(Path.Combine(folder, "skipped.doc"), "x");
        var readOnly = Path.Combine(folder, "readonly.txt");
        File.WriteAllText(readOnly, "x");
        File.SetAttributes(readOnly, FileAttributes.ReadOnly);
        File.WriteAllText(Path.Combine(folder, "kept.LOG"), "x");

        // WaitFor returns at the first event. The one-second sleep gives any event that should
        // have been filtered time to arrive, so Assert.Single can catch it.
        Assert.True(WaitFor(() => !logged.IsEmpty));
        Thread.Sleep(1000);
        var kept = Assert.Single(logged);
        Assert.Equal("Created", kept.EventType);
        Assert.Equal("kept.LOG", kept.FileName);
        // The log file must hold exactly this one line plus a newline, which shows the filtered
        // files wrote nothing to it.
        Assert.Equal(kept.LogLine + Environment.NewLine, File.ReadAllText(AppPaths.LogFile));
    }

    [Fact]
    public void WatcherDropsExcludedExtensionsAndLogsDeletionsPastAttributeFilters()
    {
        ResetLog();
        var folder = NewFolder();
        // The read-only file is created before Start, so its creation is never seen and only its
        // deletion can be logged.
        var readOnly = Path.Combine(folder, "readonly.txt");
        File.WriteAllText(readOnly, "x");
        File.SetAttributes(readOnly, FileAttributes.ReadOnly);
        var options = new OptionSettings { ExcludeCheck = true, Exclude = "*.tmp", ReadOnly = true };
        using var service = new WatchService(new SettingsFileFilter(options));
        var logged = new ConcurrentQueue<FileEventArgs>();
        service.FileEventLogged += (_, e) => logged.Enqueue(e);
        service.Configure(true, true, false, false, false);
        service.Start(new[] { folder });

        // The upper-case ".TMP" must still match "*.tmp" and be dropped.
        File.WriteAllText(Path.Combine(folder, "scratch.TMP"), "x");
        // On Windows, File.Delete fails on a read-only file, so the attribute is cleared first.
        File.SetAttributes(readOnly, FileAttributes.Normal);
        File.Delete(readOnly);

        Assert.True(WaitFor(() => !logged.IsEmpty));
        Thread.Sleep(1000);
        var deleted = Assert.Single(logged);
        Assert.Equal("Deleted", deleted.EventType);
        // The file no longer exists when the event is handled, so its attributes cannot be read.
        // The event carries "-1" and is logged even though the read-only exclusion is on.
        Assert.Equal("-1", deleted.FileAttributes);
    }

    [Fact]
    public void MissingFolderIsReportedAndLeavesMonitoringOff()
    {
        // Default options, so no masks or attribute exclusions apply.
        using var service = new WatchService(new SettingsFileFilter(new OptionSettings()));
        var errors = new List<string>();
        service.MonitoringError += (_, folder) => errors.Add(folder);
        var missing = Path.Combine(NewFolder(), "missing");
        // The blank entry must be skipped without an error. Only the missing folder is reported,
        // and with nothing watchable IsMonitoring stays false.
        service.Start(new[] { missing, " " });
        Assert.Equal(new[] { missing }, errors);
        Assert.False(service.IsMonitoring);
    }

    [Fact]
    public void LogPastFiveMegabytesIsArchivedBeforeTheNextLine()
    {
        // Removing the archive folder lets Assert.Single count only the file this test produces.
        if (Directory.Exists(AppPaths.ArchiveFolder)) Directory.Delete(AppPaths.ArchiveFolder, true);
        // The log starts one byte past 5 MiB: 5 * 1024 * 1024 + 1 = 5,242,881 bytes.
        File.WriteAllText(AppPaths.LogFile, new string('x', 5 * 1024 * 1024 + 1));
        var folder = NewFolder();
        using var service = new WatchService(new SettingsFileFilter(new OptionSettings()));
        var logged = new ConcurrentQueue<FileEventArgs>();
        service.FileEventLogged += (_, e) => logged.Enqueue(e);
        service.Start(new[] { folder });
        File.WriteAllText(Path.Combine(folder, "a.txt"), "x");

        Assert.True(WaitFor(() => !logged.IsEmpty));
        // The archived copy keeps the full old content, and the new event line is written to the
        // fresh log after archiving.
        var archived = Assert.Single(Directory.GetFiles(AppPaths.ArchiveFolder, "monitoringLog_*.txt"));
        Assert.Equal(5 * 1024 * 1024 + 1, new FileInfo(archived).Length);
        Assert.Contains(logged.First().LogLine, File.ReadAllText(AppPaths.LogFile));
    }

    [Fact]
    public void FilterAdaptersFollowTheOptionSettings()
    {
        // ExcludeCheck is on but the exclude text is empty.
        var options = new OptionSettings { ExcludeCheck = true, Exclude = "", IncludeCheck = true, Include = "*.txt", Hidden = true };
        var filter = new SettingsFileFilter(options);
        // An empty exclude text must be reported as disabled, even though ExcludeCheck is set.
        Assert.Equal((false, ""), filter.GetExcludeFilter());
        Assert.Equal((true, "*.txt"), filter.GetIncludeFilter());
        // The snapshot is taken before Hidden changes and still reports ExcludeHidden afterwards,
        // so it holds a copy rather than reading the options live.
        var snapshot = filter.GetAttributeFilterSnapshot();
        options.Hidden = false;
        Assert.True(snapshot.ExcludeHidden);
        // For a path that does not exist, CheckFileAttributes returns false.
        Assert.False(filter.CheckFileAttributes(Path.Combine(NewFolder(), "gone.txt")));

        var smtp = new SmtpSettings { EmailTitle = "  ", Template = "body" };
        // A title made only of whitespace falls back to "Folder Watch Log".
        Assert.Equal("Folder Watch Log", new SettingsEmailConfig(smtp).EmailSubject);
        smtp.EmailTitle = "Report";
        Assert.Equal("Report", new SettingsEmailConfig(smtp).EmailSubject);
        Assert.Equal("body", new SettingsEmailConfig(smtp).TemplateText);
    }

    [Fact]
    public void ErrorLogHoldsTheExceptionAndEachInnerOne()
    {
        // Deleting the error log first means the assertions see only what this test writes.
        if (File.Exists(AppPaths.ErrorLog)) File.Delete(AppPaths.ErrorLog);
        // A three-level exception chain. The two inner exceptions must be numbered #1 and #2 from
        // the outer end inwards.
        AppLogger.LogError("Test.Source", new InvalidOperationException("outer", new IOException("middle", new Exception("inner"))));
        // A null exception must not make LogError throw.
        AppLogger.LogError("Test.Null", null!);
        var text = File.ReadAllText(AppPaths.ErrorLog);
        Assert.Contains("Source: Test.Source", text);
        Assert.Contains("Message: outer", text);
        Assert.Contains("--- Inner Exception #1 ---", text);
        Assert.Contains("Message: inner", text);
        Assert.Contains("--- Inner Exception #2 ---", text);
    }

    [Fact]
    public void EmailServiceSendsSubjectBodyAndTheLogAttached()
    {
        // A known log line is seeded so the attachment bytes can be compared exactly.
        File.WriteAllText(AppPaths.LogFile, "2026-12-14 10:00:00;Created;/d;a.txt" + Environment.NewLine);
        using var server = new SmtpSink();
        var smtp = new SmtpSettings { Host = "127.0.0.1", Port = server.Port.ToString(), Sender = "from@example.com", To = "to@example.com" };

        // The async call asks for the log as an attachment and the sync call does not. This checks
        // both entry points and both values of the flag.
        Complete(EmailService.SendAsync(smtp, null, "Subject line", "Body text", true, AppPaths.LogFile));
        EmailService.Send(smtp, null, "Plain", "No attachment", false, AppPaths.LogFile);

        Assert.True(WaitFor(() => server.Received.Count == 2));
        var mail = server.Received[0];
        Assert.Equal("Subject line", mail.Subject);
        Assert.Equal("to@example.com", mail.To.Mailboxes.Single().Address);
        Assert.Equal("Body text", mail.TextBody.Trim());
        // The attachment is named monitoringLog.txt whatever the source path is. DecodeTo undoes
        // the MIME transfer encoding before the bytes are compared with the file.
        var attachment = (MimeKit.MimePart)mail.Attachments.Single();
        Assert.Equal("monitoringLog.txt", attachment.FileName);
        using var content = new MemoryStream();
        attachment.Content.DecodeTo(content);
        Assert.Equal(File.ReadAllBytes(AppPaths.LogFile), content.ToArray());
        Assert.Empty(server.Received[1].Attachments);
    }

    [Fact]
    public void EmailValidationRefusesMissingHostBadPortAndMissingAddresses()
    {
        // Each call returns fresh valid settings, so each case breaks exactly one field.
        SmtpSettings Valid() => new() { Host = "h", Port = "25", Sender = "a@b.c", To = "d@e.f" };
        Assert.Null(EmailService.ValidateSettings(Valid(), null));
        var host = Valid(); host.Host = " ";
        Assert.Equal("SMTP host is required.", EmailService.ValidateSettings(host, null));
        // Empty, zero, above 65535 and non-numeric ports are all rejected, so only 1 to 65535
        // passes.
        foreach (var port in new[] { "", "0", "65536", "x" })
        {
            var bad = Valid(); bad.Port = port;
            Assert.Equal("SMTP port is invalid.", EmailService.ValidateSettings(bad, null));
        }
        var to = Valid(); to.To = "";
        Assert.Equal("Receiver email is required.", EmailService.ValidateSettings(to, null));
        // Send validates first and throws InvalidOperationException when validation fails, here
        // because of the blank host.
        Assert.Throws<InvalidOperationException>(() => EmailService.Send(host, null, "s", "b"));
    }

    [Fact]
    public void PasswordIsStoredInBothCopiesReadBackAndDeleted()
    {
        // The non-ASCII characters check that encoding survives the round trip. The file must not
        // contain the password as plain text.
        CredentialStore.SavePassword("user", "s3cret-pässword");
        Assert.True(File.Exists(AppPaths.SmtpPasswordFile));
        Assert.DoesNotContain("s3cret", File.ReadAllText(AppPaths.SmtpPasswordFile));
        Assert.Equal("s3cret-pässword", CredentialStore.ReadPassword());
        // Deleting removes the file, and ReadPassword then returns null rather than throwing.
        CredentialStore.DeletePassword();
        Assert.False(File.Exists(AppPaths.SmtpPasswordFile));
        Assert.Null(CredentialStore.ReadPassword());
    }
}
