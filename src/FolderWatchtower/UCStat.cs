/*
 * Reads the semicolon-separated monitoring log and counts entries per hour of day, per file
 * extension and per event type. It shows four summary labels and three bar charts. LoadStatsAsync
 * fills local counters on a pool thread, then stores ordered lists in the three fields and
 * invalidates the panels. Each panel's Paint handler draws its field with DrawBars, and until a
 * load has run the charts show the no-data text.
 */
namespace FolderWatchtower
{
    /// <summary>
    /// Statistics of the monitoring log: totals, the busiest hour, extension and event type, and
    /// simple bar charts by hour, file type and event type. Texts come from GlobalVariables.GVlang
    /// each time the page is loaded.
    /// </summary>
    public class UCStat : UserControl
    {
        /// <summary>Only the most frequent extensions get a bar.</summary>
        private const int MaxExtensionBars = 12;

        /// <summary>
        /// These lists hold the last loaded data for the Paint handlers. A load replaces each list
        /// whole rather than changing it in place.
        /// </summary>
        private List<KeyValuePair<string, int>> _byHour = new();
        private List<KeyValuePair<string, int>> _byExtension = new();
        private List<KeyValuePair<string, int>> _byEvent = new();

        private Label lblTotalEvents;
        public Label lblTotalEventsValue;
        private Label lblPeakHour;
        public Label lblPeakHourValue;
        private Label lblTopExtension;
        public Label lblTopExtensionValue;
        private Label lblTopEvent;
        public Label lblTopEventValue;
        private Label lblActivityByHour;
        private Panel panelByHour;
        private Label lblByFileType;
        private Panel panelByFileType;
        private Label lblByEventType;
        private Panel panelByEventType;

        public UCStat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the log off the UI thread with shared access, as UCLog does. Lines with fewer than
        /// four fields are skipped; field 0 is the time, 1 the event type and 3 the file name.
        /// </summary>
        public async Task LoadStatsAsync()
        {
            var lang = GlobalVariables.GVlang;
            var byHour = new int[24];
            // Extensions compare case-insensitively, so .PDF and .pdf fall into one count.
            var byExtension = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            var byEvent = new Dictionary<string, int>();
            try
            {
                await Task.Run(() =>
                {
                    // A missing log leaves every counter at zero, so all labels and charts show
                    // the no-data text.
                    if (!File.Exists(AppPaths.LogFile)) return;
                    using var fs = new FileStream(AppPaths.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    using var sr = new StreamReader(fs);
                    while (sr.ReadLine() is { } line)
                    {
                        var cols = line.Split(';');
                        if (cols.Length < 4) continue;
                        // A line whose time does not parse still counts toward its extension and
                        // event type.
                        if (DateTime.TryParse(cols[0], out var time))
                            byHour[time.Hour]++;
                        var dot = cols[3].LastIndexOf('.');
                        // The extension keeps its dot and is lowercased; for example, report.PDF
                        // gives .pdf. A name without a dot counts under the empty key, which is
                        // later shown as StrStatNoExtension.
                        Count(byExtension, dot >= 0 ? cols[3].Substring(dot).ToLowerInvariant() : "");
                        Count(byEvent, cols[1]);
                    }
                });
            }
            catch (Exception ex)
            {
                // After a read error, the counts gathered before it are kept and still displayed
                // below.
                MessageBox.Show(GlobalVariables.GVlang.MsgErrorLoadLog + ex.Message,
                    GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // All 24 hours are kept, even those with zero, so the hour chart always has 24 bars
            // labelled 0 to 23.
            _byHour = byHour.Select((n, hour) => new KeyValuePair<string, int>(hour.ToString(), n)).ToList();
            _byExtension = ByCount(byExtension).Take(MaxExtensionBars)
                .Select(p => new KeyValuePair<string, int>(p.Key == "" ? lang.StrStatNoExtension : p.Key, p.Value)).ToList();
            _byEvent = ByCount(byEvent);
            // Every line with at least four fields adds one to the event counts, so this total is
            // the number of such lines.
            var total = byEvent.Values.Sum();

            lblTotalEvents.Text = lang.StrStatTotalEvents;
            lblPeakHour.Text = lang.StrStatPeakHour;
            lblTopExtension.Text = lang.StrStatTopExtension;
            lblTopEvent.Text = lang.StrStatTopEvent;
            lblActivityByHour.Text = lang.StrStatActivityByHour;
            lblByFileType.Text = lang.StrStatByFileType;
            lblByEventType.Text = lang.StrStatByEventType;

            lblTotalEventsValue.Text = total == 0 ? lang.StrStatNoData : total.ToString();
            // The sort is stable, so among equal counts the earliest hour wins; for example, 5
            // events at 09 and 5 at 14 show 09:00. A peak of zero means no line had a parsable
            // time.
            var peak = _byHour.OrderByDescending(p => p.Value).First();
            lblPeakHourValue.Text = peak.Value == 0 ? lang.StrStatNoData
                : $"{int.Parse(peak.Key):00}:00 ({peak.Value} {lang.StrStatEvents})";
            // The number in brackets is how many distinct extensions were seen, not the top
            // extension's own count.
            lblTopExtensionValue.Text = _byExtension.Count == 0 ? lang.StrStatNoData
                : $"{_byExtension[0].Key} ({byExtension.Count} {lang.StrStatTypes})";
            lblTopEventValue.Text = _byEvent.Count == 0 ? lang.StrStatNoData
                : $"{_byEvent[0].Key} ({_byEvent[0].Value})";

            panelByHour.Invalidate();
            panelByFileType.Invalidate();
            panelByEventType.Invalidate();
        }

        private static void Count(Dictionary<string, int> counts, string key)
            => counts[key] = counts.TryGetValue(key, out var n) ? n + 1 : 1;

        /// <summary>
        /// Equal counts are ordered by key, so the order is the same on every load.
        /// </summary>
        private static List<KeyValuePair<string, int>> ByCount(Dictionary<string, int> counts)
            => counts.OrderByDescending(p => p.Value).ThenBy(p => p.Key).ToList();

        /// <summary>
        /// Vertical bars scaled to the largest count, each with its count above and its name below;
        /// with no counts the panel says StrStatNoData.
        /// </summary>
        private static void DrawBars(Graphics g, Rectangle area, List<KeyValuePair<string, int>> bars)
        {
            using var font = new Font("Segoe UI", 7.5F);
            var max = bars.Count == 0 ? 0 : bars.Max(b => b.Value);
            if (max == 0)
            {
                // Paint can run before GVlang is set, hence the null checks.
                TextRenderer.DrawText(g, GlobalVariables.GVlang?.StrStatNoData ?? "", font, area, Color.WhiteSmoke);
                return;
            }

            var slot = (float)area.Width / bars.Count;
            // 32 pixels are kept back: a 16-pixel count row above the bars and a 16-pixel name row
            // below them.
            var chartHeight = area.Height - 32;
            using var brush = new SolidBrush(Color.FromArgb(255, 177, 20));
            for (var i = 0; i < bars.Count; i++)
            {
                // The long cast keeps chartHeight times the count from overflowing int. On the
                // 180-pixel hour panel chartHeight is 148, so a count of 5 against a maximum of 10
                // gives a 74-pixel bar.
                var height = (int)(chartHeight * (long)bars[i].Value / max);
                var x = area.Left + (int)(i * slot);
                // Each slot leaves 2 pixels of gap on either side of its bar, and a bar stays at
                // least one pixel wide when slots get narrow.
                var width = Math.Max(1, (int)slot - 4);
                g.FillRectangle(brush, x + 2, area.Top + 16 + chartHeight - height, width, height);
                if (bars[i].Value > 0)
                    TextRenderer.DrawText(g, bars[i].Value.ToString(), font, new Rectangle(x, area.Top + chartHeight - height, (int)slot, 16), Color.White);
                TextRenderer.DrawText(g, bars[i].Key, font, new Rectangle(x, area.Bottom - 16, (int)slot, 16), Color.WhiteSmoke);
            }
        }

        private void panelByHour_Paint(object? sender, PaintEventArgs e)
            => DrawBars(e.Graphics, panelByHour.ClientRectangle, _byHour);

        private void panelByFileType_Paint(object? sender, PaintEventArgs e)
            => DrawBars(e.Graphics, panelByFileType.ClientRectangle, _byExtension);

        private void panelByEventType_Paint(object? sender, PaintEventArgs e)
            => DrawBars(e.Graphics, panelByEventType.ClientRectangle, _byEvent);

        private static Label NewLabel(string name, Point location, Size size, Font font, Color color) => new()
        {
            Name = name,
            Location = location,
            Size = size,
            Font = font,
            ForeColor = color
        };

        private static Panel NewChart(string name, Point location, Size size) => new()
        {
            Name = name,
            Location = location,
            Size = size,
            BackColor = Color.FromArgb(60, 80, 100)
        };

        private void InitializeComponent()
        {
            var title = new Font("Segoe UI", 9.75F);
            var value = new Font("Segoe UI", 12F, FontStyle.Bold);
            var gold = Color.FromArgb(255, 180, 20);
            lblTotalEvents = NewLabel("lblTotalEvents", new Point(16, 16), new Size(190, 20), title, Color.White);
            lblTotalEventsValue = NewLabel("lblTotalEventsValue", new Point(16, 38), new Size(190, 26), value, gold);
            lblPeakHour = NewLabel("lblPeakHour", new Point(214, 16), new Size(190, 20), title, Color.White);
            lblPeakHourValue = NewLabel("lblPeakHourValue", new Point(214, 38), new Size(190, 26), value, gold);
            lblTopExtension = NewLabel("lblTopExtension", new Point(412, 16), new Size(190, 20), title, Color.White);
            lblTopExtensionValue = NewLabel("lblTopExtensionValue", new Point(412, 38), new Size(190, 26), value, gold);
            lblTopEvent = NewLabel("lblTopEvent", new Point(610, 16), new Size(194, 20), title, Color.White);
            lblTopEventValue = NewLabel("lblTopEventValue", new Point(610, 38), new Size(194, 26), value, gold);
            lblActivityByHour = NewLabel("lblActivityByHour", new Point(16, 80), new Size(788, 20), title, Color.White);
            panelByHour = NewChart("panelByHour", new Point(16, 102), new Size(788, 180));
            lblByFileType = NewLabel("lblByFileType", new Point(16, 296), new Size(388, 20), title, Color.White);
            panelByFileType = NewChart("panelByFileType", new Point(16, 318), new Size(388, 222));
            lblByEventType = NewLabel("lblByEventType", new Point(416, 296), new Size(388, 20), title, Color.White);
            panelByEventType = NewChart("panelByEventType", new Point(416, 318), new Size(388, 222));
            panelByHour.Paint += panelByHour_Paint;
            panelByFileType.Paint += panelByFileType_Paint;
            panelByEventType.Paint += panelByEventType_Paint;
            SuspendLayout();
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(80, 100, 120);
            Controls.AddRange(new Control[]
            {
                lblTotalEvents, lblTotalEventsValue, lblPeakHour, lblPeakHourValue,
                lblTopExtension, lblTopExtensionValue, lblTopEvent, lblTopEventValue,
                lblActivityByHour, panelByHour, lblByFileType, panelByFileType, lblByEventType, panelByEventType
            });
            MinimumSize = new Size(820, 556);
            Name = "UCStat";
            Size = new Size(820, 556);
            ResumeLayout(false);
        }
    }
}
