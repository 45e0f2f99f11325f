/*
 * Drives the WinForms pages through their public controls and methods: the main window's load and
 * save, per-change email, the watch page's list, profiles, the log grid, statistics, the archive
 * list, the startup Run value, language choice, SMTP validation and the periodic mail timer.
 * WriteSettings saves a settings file for pages that load settings when they are built. Tests that
 * need mail start a local SmtpSink and point the SMTP settings at its port. Like the core tests,
 * these rewrite or delete the shared AppPaths files they assert on.
 */
using Microsoft.Win32;
using static FolderWatchtower.Tests.TestSupport;

namespace FolderWatchtower.Tests;

public class PageTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so Init runs before each test here as well.
    /// </summary>
    public PageTests() => Init();

    private static void WriteSettings(string folder, int smtpPort, bool startWatching)
    {
        var settings = new AppSettings();
        settings.Watch.MonitoredFolders = new() { folder };
        settings.Options.Notification = false;
        settings.Options.StartWhileRunning = startWatching;
        settings.Smtp = new SmtpSettings { EnableEmail = true, Host = "127.0.0.1", Port = smtpPort.ToString(), Sender = "from@example.com", To = "to@example.com", EmailTitle = "Change", Template = "A change:" };
        SettingsManager.Save(settings);
    }

    [Fact]
    public void MainWindowLoadsSettingsAndSaveWritesThem()
    {
        var folder = NewFolder();
        WriteSettings(folder, 25, false);
        using var window = new FFolderWatch();
        window.Show();
        // The search is recursive by control name, because the watch page sits nested inside the
        // window.
        var watch = window.Controls.Find("UCWatch", true).OfType<UCWatch>().Single();
        Assert.Equal(new[] { folder }, watch.CollectWatchSettings().MonitoredFolders);
        Assert.False(window.btnService.Enabled);

        // Changing any setting enables Save. A finished save disables it again, which is why the
        // test waits for that rather than assuming the click completes synchronously.
        watch.checkBoxSubfolders.Checked = true;
        Assert.True(window.btnSave.Enabled);
        window.btnSave.PerformClick();
        Assert.True(WaitFor(() => !window.btnSave.Enabled));
        var saved = SettingsManager.Load();
        Assert.True(saved.Watch.Subfolders);
        Assert.Equal("127.0.0.1", saved.Smtp.Host);
    }

    [Fact]
    public void EachLoggedChangeIsMailedWhenThePeriodicSummaryIsOff()
    {
        ResetLog();
        var folder = NewFolder();
        using var server = new SmtpSink();
        // EveryHours keeps its default here, so the periodic summary is off and each change should
        // be mailed on its own.
        WriteSettings(folder, server.Port, true);
        using var window = new FFolderWatch();
        window.Show();

        File.WriteAllText(Path.Combine(folder, "report.txt"), "x");

        Assert.True(WaitFor(() => server.Received.Count > 0));
        var mail = server.Received[0];
        Assert.Equal("Change", mail.Subject);
        var body = mail.TextBody.TrimEnd();
        // The body is the template text, a newline, then the logged line. The remainder must match
        // a line in the log file.
        Assert.StartsWith("A change:" + Environment.NewLine, body);
        Assert.Contains(body.Substring(("A change:" + Environment.NewLine).Length), File.ReadAllLines(AppPaths.LogFile));
        window.Close();
    }

    [Fact]
    public void WatchPageListsEachLoggedChange()
    {
        ResetLog();
        var folder = NewFolder();
        using var option = new UCOption();
        using var smtp = new UCSMTP();
        using var watch = new UCWatch(option, smtp);
        using var host = Host(watch);
        // Modify is turned off, so only the creation event is expected.
        watch.ApplySettings(new WatchSettings { Modify = false, MonitoredFolders = new() { folder } });
        watch.InitializeAndStart();
        Assert.True(watch.IsMonitoring);

        File.WriteAllText(Path.Combine(folder, "a.txt"), "x");

        Assert.True(WaitFor(() => watch.listBoxLastActions.Items.Count > 0));
        var line = (string)watch.listBoxLastActions.Items[0];
        // A log line is made of ';'-separated fields: time, event type, folder, file name, then
        // further fields.
        Assert.Contains(";Created;" + folder + ";a.txt;", line);
        Assert.Equal(line, File.ReadAllLines(AppPaths.LogFile).Single());
        watch.StopMonitoring();
        Assert.False(watch.IsMonitoring);
    }

    [Fact]
    public void ProfileRoundTripRestoresFoldersBoxesAndMasks()
    {
        using var option = new UCOption();
        using var smtp = new UCSMTP();
        using var watch = new UCWatch(option, smtp);
        WatchProfile? loaded = null;
        watch.ProfileLoaded += (_, profile) => loaded = profile;
        watch.ApplySettings(new WatchSettings { Rename = false, Subfolders = true, MonitoredFolders = new() { "/a", "/b" } });
        // The include mask lives on the option page, yet it must be saved into the profile as
        // well.
        option.checkBoxInclude.Checked = true;
        option.textBoxInclude.Text = "*.txt";
        watch.SaveProfile("round trip");

        // Clearing the folders first proves that the load really restores them. An unknown profile
        // name makes LoadProfile return false.
        watch.ApplySettings(new WatchSettings { MonitoredFolders = new() });
        Assert.False(watch.LoadProfile("no such profile"));
        Assert.True(watch.LoadProfile("round trip"));

        var restored = watch.CollectWatchSettings();
        Assert.Equal(new[] { "/a", "/b" }, restored.MonitoredFolders);
        Assert.False(restored.Rename);
        Assert.True(restored.Subfolders);
        // ProfileLoaded hands over the whole profile, including the option-page mask, and not just
        // the watch settings.
        Assert.True(loaded!.IncludeCheck);
        Assert.Equal("*.txt", loaded.Include);
        Assert.Contains("round trip", WatchProfileManager.ListProfiles());
    }

    [Fact]
    public void LogPageLoadsRowsAndClearsTheLog()
    {
        // A line with fewer than four fields and an empty line must be skipped, leaving two rows.
        // Cell 8 reads the ninth field, and the tenth field is ignored.
        File.WriteAllLines(AppPaths.LogFile, new[] { "t1;Created;/d;a.txt", "short;line", "", "t2;Deleted;/d;b.txt;;;-1;PC;me;extra" });
        using var log = new UCLog();
        using var host = Host(log);
        Complete(log.LoadLogAsync());
        Assert.Equal(2, log.dgvLog.RowCount);
        Assert.Equal("b.txt", log.dgvLog.Rows[1].Cells[3].Value);
        Assert.Equal("me", log.dgvLog.Rows[1].Cells[8].Value);

        // Clearing empties the grid and truncates the file to zero bytes.
        log.btnClearLogFile.PerformClick();
        Assert.Equal(0, log.dgvLog.RowCount);
        Assert.Equal(0, new FileInfo(AppPaths.LogFile).Length);
    }

    [Fact]
    public void StatisticsPageShowsFiguresFromTheLog()
    {
        // Five valid lines plus one with only two fields, which must be ignored. Peak hour 09:00
        // counts 09:05, 09:10 and 09:30. Extensions are counted case-insensitively, so a.txt,
        // b.TXT and b.txt give .txt a count of 3. Created also occurs 3 times.
        File.WriteAllLines(AppPaths.LogFile, new[]
        {
            "2026-12-14 09:05:00;Created;/d;a.txt", "2026-12-14 09:10:00;Created;/d;b.TXT",
            "2026-12-14 09:30:00;Changed;/d;b.txt", "2026-12-14 15:00:00;Created;/d;c.log",
            "2026-12-14 15:20:00;Deleted;/d;noext", "not;a log line"
        });
        using var stat = new UCStat();
        Complete(stat.LoadStatsAsync());
        Assert.Equal("5", stat.lblTotalEventsValue.Text);
        Assert.Equal("09:00 (3 events)", stat.lblPeakHourValue.Text);
        Assert.Equal(".txt (3 types)", stat.lblTopExtensionValue.Text);
        Assert.Equal("Created (3)", stat.lblTopEventValue.Text);

        // An empty log must give "No data" rather than zeros.
        ResetLog();
        Complete(stat.LoadStatsAsync());
        Assert.Equal("No data", stat.lblTotalEventsValue.Text);
    }

    [Fact]
    public void ArchivePageListsNewestFirstAndDeletes()
    {
        // Without the archive folder, the page shows its empty message.
        if (Directory.Exists(AppPaths.ArchiveFolder)) Directory.Delete(AppPaths.ArchiveFolder, true);
        using var archive = new UCArchivedFiles();
        archive.LoadArchivedFiles();
        Assert.Equal("No archive files found", archive.lblFileCount.Text);

        Directory.CreateDirectory(AppPaths.ArchiveFolder);
        // Each file is 2048 bytes, shown as "2.0 KB". Write times rise with the loop, so the last
        // file written must be listed first.
        for (var day = 1; day <= 3; day++)
        {
            var path = Path.Combine(AppPaths.ArchiveFolder, $"monitoringLog_2026120{day}_100000.txt");
            File.WriteAllText(path, new string('x', 2048));
            File.SetLastWriteTime(path, new DateTime(2026, 12, day));
        }
        archive.LoadArchivedFiles();
        Assert.Equal("3 files", archive.lblFileCount.Text);
        Assert.Equal("monitoringLog_20261203_100000.txt", archive.listViewFiles.Items[0].Text);
        Assert.Equal("2.0 KB", archive.listViewFiles.Items[0].SubItems[1].Text);

        // Each item's Tag holds the full path. An empty result means nothing failed, and the list
        // is reloaded with two items.
        Assert.Empty(archive.DeleteFiles(new[] { (string)archive.listViewFiles.Items[0].Tag }));
        Assert.Equal(2, archive.listViewFiles.Items.Count);
        // The extra path cannot be deleted. Failures are reported by file name only, and the
        // deletable files are still removed, leaving the list empty.
        var failed = archive.DeleteFiles(archive.listViewFiles.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).Append("/proc/version").ToList());
        Assert.Equal(new[] { "version" }, failed);
        Assert.Equal("No archive files found", archive.lblFileCount.Text);
    }

    [Fact]
    public void CollectingOptionsWritesOrRemovesTheRunValue()
    {
        const string run = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        // Creating the Run key up front makes sure OpenSubKey finds it.
        Registry.CurrentUser.CreateSubKey(run).Dispose();
        object? RunValue() { using var key = Registry.CurrentUser.OpenSubKey(run); return key.GetValue("FolderWatchtower"); }
        using var option = new UCOption();
        // Collecting with the box checked writes the executable path under the name
        // FolderWatchtower. Collecting with it unchecked removes the value.
        option.optRunWindowsStartup.Checked = true;
        Assert.True(option.CollectOptionSettings().RunAtStartup);
        Assert.Equal(Application.ExecutablePath, RunValue());
        option.optRunWindowsStartup.Checked = false;
        option.CollectOptionSettings();
        Assert.Null(RunValue());
    }

    [Fact]
    public void LanguageCodeChoosesTheTranslationAndUnknownCodesTheNeutralText()
    {
        Assert.Equal("Enregistrer", new Lang("FRA").StrSave);
        Assert.Equal("Speichern", new Lang("DEU").StrSave);
        // Codes are matched case-sensitively: "fra" is unknown and falls back to the neutral
        // English text.
        Assert.Equal("Save", new Lang("fra").StrSave);
        Assert.Equal("Save", new Lang("ENG").StrSave);
    }

    [Fact]
    public void SmtpPageRefusesEmptyHostBadPortAndBadAddresses()
    {
        using var smtp = new UCSMTP();
        smtp.ApplySettings(new SmtpSettings { Host = "h", Port = "25", Sender = "a@b.c", To = "d@e.f" });
        Assert.Null(smtp.ValidateSmtpSettings());
        // Each step breaks one more field. The message shown is that of the earliest failing
        // check, so host is checked before port, and port before the recipient.
        smtp.textBoxTo.Text = "not an address";
        Assert.Equal("Recipient email address is required.", smtp.ValidateSmtpSettings());
        smtp.textBoxPort.Text = "70000";
        Assert.Equal("SMTP port must be a valid number (1-65535).", smtp.ValidateSmtpSettings());
        smtp.textBoxHost.Text = "";
        Assert.Equal("SMTP host is required.", smtp.ValidateSmtpSettings());
    }

    [Fact]
    public void PeriodicTickMailsTheSummaryWithTheStoredPassword()
    {
        File.WriteAllText(AppPaths.LogFile, "2026-12-14 10:00:00;Created;/d;a.txt" + Environment.NewLine);
        using var server = new SmtpSink();
        // The password is stored under an empty user name. ApplySettings must fill the password
        // box from the store.
        CredentialStore.SavePassword("", "stored");
        using var smtp = new UCSMTP();
        using var host = Host(smtp);
        smtp.ApplySettings(new SmtpSettings { EnableEmail = true, Host = "127.0.0.1", Port = server.Port.ToString(), Sender = "a@b.c", To = "d@e.f", EmailTitle = "Summary", EveryHours = true, IntervalMinutes = 30 });
        Assert.Equal("stored", smtp.textBoxPassword.Text);
        smtp.RestartEmailTimer();
        // RestartEmailTimer derives the interval from IntervalMinutes: 30 * 60 * 1000 = 1,800,000
        // ms. The interval is then cut to 100 ms so a tick comes quickly.
        Assert.Equal(30 * 60 * 1000, smtp.emailTimer.Interval);
        smtp.emailTimer.Interval = 100;

        Assert.True(WaitFor(() => server.Received.Count > 0));
        smtp.emailTimer.Stop();
        var mail = server.Received[0];
        Assert.Equal("Summary", mail.Subject);
        // The summary mail carries the log as its only attachment.
        Assert.Single(mail.Attachments);
        // Deleting the stored password keeps it from reaching later tests.
        CredentialStore.DeletePassword();
    }
}
