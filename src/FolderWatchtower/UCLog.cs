/*
 * Shows a semicolon-separated log file in a read-only grid that runs in virtual mode. LoadLogAsync
 * reads the file on a worker thread into _logData and sets the grid's RowCount, and the grid then
 * pulls each cell through dgvLog_CellValueNeeded. Lines with fewer than four fields are skipped,
 * every kept row is padded or cut to nine cells, and only the last 5000 rows are kept. The clear
 * button empties the in-memory rows and truncates the file, retrying while it is locked.
 */
using System.ComponentModel;

namespace FolderWatchtower;

public partial class UCLog : UserControl
{
    /// <summary>Maximale Anzahl Zeilen im DGV – verhindert OutOfMemoryException</summary>
    private const int MaxDisplayLines = 5000;

    public UCLog()
    {
        InitializeComponent();
    }


    /// <summary>
    /// Rows shared by the loader, the clear button and the cell callback; LoadLogAsync swaps in a
    /// new list, while the clear button empties the current one in place.
    /// </summary>
    private List<string[]> _logData = new();

    public async Task LoadLogAsync()
    {
        // Runs the host-supplied header callback, if one is set, before any rows are read.
        ApplyColumnHeaders?.Invoke();
        // Old rows are dropped first, so a missing file or a failed read leaves the grid empty
        // and the count at 0.
        _logData = new List<string[]>();
        dgvLog.RowCount = 0;
        lblDGVLineCount.Text = "0";
        try
        {
            if (!File.Exists(AppPaths.LogFile)) return;

            List<string[]> data = await Task.Run(() =>
            {
                var result = new List<string[]>();
                // FileShare.ReadWrite lets the file be read while another handle still has it open
                // for writing.
                using var fs = new FileStream(AppPaths.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using var sr = new StreamReader(fs);
                while (sr.ReadLine() is { } line)
                {
                    if (string.IsNullOrWhiteSpace(line)) continue;
                    var cols = line.Split(';');
                    // A line needs at least four fields to be kept: "a;b;c" splits into 3 and is
                    // dropped, while "a;b;c;d" becomes a nine-cell row ending in five empty
                    // strings.
                    if (cols.Length >= 4)
                        result.Add(NormalizeRow(cols));
                }
                // Nur die letzten MaxDisplayLines darstellen
                if (result.Count > MaxDisplayLines)
                    result = result.GetRange(result.Count - MaxDisplayLines, MaxDisplayLines);
                // With 6000 kept rows, GetRange(1000, 5000) leaves only the last 5000 lines of the
                // file.
                return result;
            });

            // After the await, the code is back on the calling context; setting RowCount makes the
            // virtual-mode grid request values for the new rows.
            _logData = data;
            dgvLog.RowCount = _logData.Count;
            lblDGVLineCount.Text = _logData.Count.ToString();
        }
        catch (Exception ex)
        {
            MessageBox.Show(GlobalVariables.GVlang.MsgErrorLoadLog + ex.Message,
                GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void dgvLog_CellValueNeeded(object? sender, DataGridViewCellValueEventArgs e)
    {
        // These bounds checks return without a value if the grid asks for a cell after _logData
        // has been cleared or replaced.
        if (e.RowIndex < 0 || e.RowIndex >= _logData.Count) return;
        if (e.ColumnIndex < 0 || e.ColumnIndex >= _logData[e.RowIndex].Length) return;
        e.Value = _logData[e.RowIndex][e.ColumnIndex];
    }

    /// <summary>
    /// Fields after the ninth are dropped, so a 10-field line loses its last field.
    /// </summary>
    private static string[] NormalizeRow(string[] logData)
    {
        // Ensure exactly 9 columns so DGV never receives a shorter array than expected
        var row = new string[9];
        for (var i = 0; i < 9; i++)
            row[i] = i < logData.Length ? logData[i] : "";
        return row;
    }

    private void btnOpenLog_Click(object sender, EventArgs e)
    {
        // Opens the log with the shell's default handler for its file type.
        if (File.Exists(AppPaths.LogFile))
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(AppPaths.LogFile) { UseShellExecute = true });
        else
            MessageBox.Show(GlobalVariables.GVlang.StrmsgError07,
                GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private async void btnEmptyLog_Click(object sender, EventArgs e)
    {
        // The grid and list are cleared before the file is touched, so they stay empty even if
        // truncation fails.
        _logData.Clear();
        dgvLog.RowCount = 0;
        lblDGVLineCount.Text = "0";

        if (!File.Exists(AppPaths.LogFile)) return;

        // Retry bis zu 3x, falls Datei kurz vom Logger geöffnet ist
        for (int attempt = 1; attempt <= 3; attempt++)
        {
            // Truncate cuts the file to zero length and the stream is disposed at once;
            // IOException on attempts 1 and 2 waits 300 ms each, a third one shows the error and
            // the loop ends, and access denial shows it and stops at once.
            try
            {
                using (new FileStream(AppPaths.LogFile, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite))
                    break; // Erfolg
            }
            catch (IOException) when (attempt < 3)
            {
                await System.Threading.Tasks.Task.Delay(300); // kurz warten, dann erneut
            }
            catch (IOException ex)
            {
                MessageBox.Show(GlobalVariables.GVlang.StrmsgError06 + ex.Message,
                    GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(GlobalVariables.GVlang.StrmsgError06 + ex.Message,
                    GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            }
        }
    }

    /// <summary>DGV dark-theme setup – dark bg, white header text.</summary>
    private void UCLog_Load(object sender, EventArgs e)
    {
        // Runs on Load and overrides the grid, row and header colours set in the designer.
        dgvLog.EnableHeadersVisualStyles = false;
        dgvLog.GridColor = Color.FromArgb(150, 190, 230);
        dgvLog.BackgroundColor = Color.FromArgb(80, 100, 120);
        dgvLog.RowsDefaultCellStyle.BackColor = Color.FromArgb(150, 180, 210);
        dgvLog.RowsDefaultCellStyle.ForeColor = Color.FromArgb(50, 70, 100);

        // Selection colours
        dgvLog.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(50, 70, 100);
        dgvLog.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(130, 160, 190);
        dgvLog.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
        dgvLog.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(80, 100, 120);
        dgvLog.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.Yellow;
        dgvLog.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(0, 50, 60);
        dgvLog.RowHeadersDefaultCellStyle.ForeColor = Color.White;
        dgvLog.RowHeadersDefaultCellStyle.BackColor = Color.FromArgb(80, 100, 120);
        dgvLog.RowHeadersDefaultCellStyle.SelectionForeColor = Color.Yellow;
        dgvLog.RowHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(0, 50, 60);

    }

    // ─── Sorting & UI helpers ─────────────────────────────────────────────────

    private void SortLogEntries()
    {
        try
        {
            // Any exception thrown by the grid's sort is shown in a message box rather than
            // propagated.
            if (dgvLog.Columns.Count > 0 && dgvLog.Rows.Count > 0)
                dgvLog.Sort(dgvLog.Columns[0], ListSortDirection.Descending);
        }
        catch (Exception ex)
        {
            MessageBox.Show(GlobalVariables.GVlang.MsgErrorSortLog + ex.Message,
                GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public void ApplyLocalization(Lang lang)
    {
        btnOpenLogFile.Text = lang.StrOpenLogFile;
        btnClearLogFile.Text = lang.StrClearLogFile;
        // Header texts are set by index, so all nine columns must exist; the clear and open-log
        // buttons are relabelled either way, but the archive button is not.
        if (dgvLog.Columns.Count >= 9)
        {
            dgvLog.Columns[0].HeaderText = lang.StrcDate;
            dgvLog.Columns[1].HeaderText = lang.StrcEventType;
            dgvLog.Columns[2].HeaderText = lang.StrcDirectoryPath;
            dgvLog.Columns[3].HeaderText = lang.StrcFileName;
            dgvLog.Columns[4].HeaderText = lang.StrcOldDirectoryPath;
            dgvLog.Columns[5].HeaderText = lang.StrcOldFileName;
            dgvLog.Columns[6].HeaderText = lang.StrcFileAttributes;
            dgvLog.Columns[7].HeaderText = lang.StrcComputerName;
            dgvLog.Columns[8].HeaderText = lang.StrcUserName;
        }
    }

    /// <summary>
    /// Called at the start of each LoadLogAsync.
    /// </summary>
    public Action ApplyColumnHeaders { get; set; }

    public event EventHandler OpenArchivedFilesRequested;

    private void btnOpenFilesArchive_Click(object sender, EventArgs e)
    {
        // The control does nothing else with this click; the host handles it through
        // OpenArchivedFilesRequested.
        OpenArchivedFilesRequested?.Invoke(this, EventArgs.Empty);
    }
}
