/*
 * Shows the product's about page. Clicking the licence link opens the first http or https address
 * found in the localized web-site text, through the shell. ApplyLocalization must run before any
 * click, because the web-site label starts empty and is the only place that address is read from.
 */
using System.Text.RegularExpressions;

namespace FolderWatchtower
{
    /// <summary>
    /// The about page: name, version, logo, web site and the licence link.
    /// </summary>
    public class UCAbout : UserControl
    {
        private PictureBox pictureBoxLogo;
        private Label lblProductName;
        private Label lblVersion;
        public Label lblWebSite;
        public LinkLabel linkLabelLicense;

        public UCAbout()
        {
            InitializeComponent();
        }

        public void ApplyLocalization(Lang lang)
        {
            lblWebSite.Text = lang.StrWebSite;
            linkLabelLicense.Text = lang.StrlinkLabelLicense;
        }

        /// <summary>
        /// Opens the web address that the web-site text carries with the shell.
        /// </summary>
        private void linkLabelLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // When the text holds no such address, the match value is empty, and starting that
                // fails into the catch below.
                var address = Regex.Match(lblWebSite.Text, @"https?://\S+").Value;
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(address) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                AppLogger.LogError("UCAbout.OpenLink", ex);
                MessageBox.Show(string.Format(GlobalVariables.GVlang.MsgErrorOpenLink, ex.Message),
                    GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            pictureBoxLogo = new PictureBox();
            lblProductName = new Label();
            lblVersion = new Label();
            lblWebSite = new Label();
            linkLabelLicense = new LinkLabel();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogo).BeginInit();
            SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.Image = Properties.Resources.MultiFolderWatch128;
            pictureBoxLogo.Location = new Point(346, 60);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(128, 128);
            pictureBoxLogo.TabIndex = 0;
            pictureBoxLogo.TabStop = false;
            // 
            // lblProductName
            // 
            lblProductName.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblProductName.ForeColor = Color.White;
            lblProductName.Location = new Point(16, 206);
            lblProductName.Name = "lblProductName";
            lblProductName.Size = new Size(788, 34);
            lblProductName.TabIndex = 1;
            lblProductName.Text = "Folder Watchtower";
            lblProductName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            lblVersion.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblVersion.ForeColor = Color.WhiteSmoke;
            lblVersion.Location = new Point(16, 244);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(788, 24);
            lblVersion.TabIndex = 2;
            lblVersion.Text = "Version " + typeof(UCAbout).Assembly.GetName().Version.ToString(3);
            lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblWebSite
            // 
            lblWebSite.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblWebSite.ForeColor = Color.FromArgb(255, 180, 20);
            lblWebSite.Location = new Point(16, 290);
            lblWebSite.Name = "lblWebSite";
            lblWebSite.Size = new Size(788, 24);
            lblWebSite.TabIndex = 3;
            lblWebSite.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // linkLabelLicense
            // 
            linkLabelLicense.ActiveLinkColor = Color.White;
            linkLabelLicense.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            linkLabelLicense.LinkColor = Color.FromArgb(255, 180, 20);
            linkLabelLicense.AutoSize = true;
            linkLabelLicense.Location = new Point(370, 322);
            linkLabelLicense.Name = "linkLabelLicense";
            linkLabelLicense.Size = new Size(788, 24);
            linkLabelLicense.TabIndex = 4;
            linkLabelLicense.TabStop = true;
            linkLabelLicense.LinkClicked += linkLabelLicense_LinkClicked;
            // 
            // UCAbout
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(80, 100, 120);
            Controls.Add(pictureBoxLogo);
            Controls.Add(lblProductName);
            Controls.Add(lblVersion);
            Controls.Add(lblWebSite);
            Controls.Add(linkLabelLicense);
            MinimumSize = new Size(820, 556);
            Name = "UCAbout";
            Size = new Size(820, 556);
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogo).EndInit();
            ResumeLayout(false);
        }
    }
}
