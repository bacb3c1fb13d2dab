/*
 * Settings dialog with two actions: picking the application's look-and-feel through FrmSkins and
 * picking its font through a FontDialog. The appearance choice is applied live by FrmSkins. When
 * it is confirmed there with OK, it is written to Properties.Settings and saved at once. The font
 * choice is saved and then the application restarts. This form's own OK and Storno only save or
 * reload the settings object, so they do not undo what the two actions have already saved.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Belvanor.TISNet.TISLibrary.Pomucky;
using DevExpress.Utils;

namespace Belvanor.TISNet.TISLibrary.Aplikace.SpravaAplikace
{
    /// <summary>
    /// A dialog to customize the appearance of the application.
    /// </summary>
    public class FrmSpravaAplikace : DevExpress.XtraEditors.XtraForm
    {
        #region Fields
        private DevExpress.XtraEditors.SimpleButton btnVzhledAplikace;
        private DevExpress.XtraEditors.PanelControl panelTlacitka;
        private DevExpress.XtraEditors.SimpleButton btnStorno;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnFontAplikace;
        private System.Windows.Forms.FontDialog fontDialog1;
        private DevExpress.XtraEditors.LabelControl lblFontAplikace;
        private DevExpress.XtraEditors.LabelControl lblVzhledAplikace;
        private DevExpress.XtraTab.XtraTabControl tabHlavni;
        private DevExpress.XtraTab.XtraTabPage tabPageZakladni;

        /// <summary>
        /// Indicates whether to store the new values for the font.
        /// </summary>
        public bool FontZmenen { get; set; }

        /// <summary>
        /// Indicates whether to store the new values for the appearance style.
        /// </summary>
        public bool VzhledZmenen { get; set; }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion // Fields

        #region FrmSpravaAplikace
        /// <summary>
        /// A dialog to customize the appearance of the application.
        /// </summary>
        public FrmSpravaAplikace()
        {
            InitializeComponent();
            // Both flags start false; VzhledZmenen becomes true only after FrmSkins returns OK.
            FontZmenen = false;
            VzhledZmenen = false;
            // The font dialog opens on the DevExpress default appearance font.
            fontDialog1.Font = AppearanceObject.DefaultFont;
        }
        #endregion // FrmSpravaAplikace

        #region btnVzhledAplikace_Click
        /// <summary>
        /// Called when we wish to chose the appearance of the applicatio.
        /// </summary>
        private void btnVzhledAplikace_Click(object sender, EventArgs e)
        {
            using (FrmSkins frmSkins = new FrmSkins())
            {
                DialogResult result = DialogResult.None;
                // FrmSkins is shown again until it returns OK or Abort; any other result reopens
                // it, so it can be left only through one of its two buttons.
                do
                {
                    result = frmSkins.ShowDialog(this);
                }
                while (result != DialogResult.OK && result != DialogResult.Abort);
                // On Abort FrmSkins has already restored the old look in its FormClosing handler,
                // so nothing is stored.
                VzhledZmenen = result == DialogResult.OK;
            }
            if (VzhledZmenen)
            {
                // Copies the look-and-feel left active by FrmSkins into the settings and saves
                // immediately, whatever this form's OK or Storno later does.
                Properties.Settings.Default.VzhledPouzitWindows = DevExpress.LookAndFeel.UserLookAndFeel.Default.UseWindowsXPTheme;
                Properties.Settings.Default.VzhledStyl = DevExpress.LookAndFeel.UserLookAndFeel.Default.Style;
                Properties.Settings.Default.VzhledNazev = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
                Properties.Settings.Default.Save();
            }
        }
        #endregion

        #region btnFontAplikace_Click
        /// <summary>
        /// Called when we wish to chose the font of the application.
        /// </summary>
        private void btnFontAplikace_Click(object sender, EventArgs e)
        {
            // Cancelling the font dialog changes nothing.
            if (fontDialog1.ShowDialog(this) == DialogResult.OK)
            {
                Properties.Settings.Default.FontNazev = fontDialog1.Font.Name;
                Properties.Settings.Default.FontVelikost = fontDialog1.Font.Size;
                Properties.Settings.Default.Save();

                // The name and size are saved first so the new instance can read them;
                // Application.Restart shuts this instance down.
                Application.Restart();
            }
        }
        #endregion

        #region btnOk_Click
        /// <summary>
        /// Called when we wish to save the modified settings.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Persists pending changes in the settings object; the button's DialogResult.OK also
            // closes the form.
            Properties.Settings.Default.Save();
        }
        #endregion

        #region btnStorno_Click
        /// <summary>
        /// Called when we wish to discard the modified settings.
        /// </summary>
        private void btnStorno_Click(object sender, System.EventArgs e)
        {
            // Reload replaces in-memory values with the last saved ones, dropping only unsaved
            // changes; appearance and font were saved when chosen, so they stay.
            Properties.Settings.Default.Reload();
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless container-owned components were added, hence the check
            // before disposing it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion // Dispose

        #region InitializeComponent
        /// <summary>
        /// Initialize the form components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSpravaAplikace));
            this.btnVzhledAplikace = new DevExpress.XtraEditors.SimpleButton();
            this.panelTlacitka = new DevExpress.XtraEditors.PanelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnStorno = new DevExpress.XtraEditors.SimpleButton();
            this.btnFontAplikace = new DevExpress.XtraEditors.SimpleButton();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.lblFontAplikace = new DevExpress.XtraEditors.LabelControl();
            this.lblVzhledAplikace = new DevExpress.XtraEditors.LabelControl();
            this.tabHlavni = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageZakladni = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.panelTlacitka)).BeginInit();
            this.panelTlacitka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabHlavni)).BeginInit();
            this.tabHlavni.SuspendLayout();
            this.tabPageZakladni.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnVzhledAplikace
            // 
            this.btnVzhledAplikace.Location = new System.Drawing.Point(16, 18);
            this.btnVzhledAplikace.Name = "btnVzhledAplikace";
            this.btnVzhledAplikace.Size = new System.Drawing.Size(110, 23);
            this.btnVzhledAplikace.TabIndex = 0;
            this.btnVzhledAplikace.Text = "Vzhled aplikace";
            this.btnVzhledAplikace.Click += new System.EventHandler(this.btnVzhledAplikace_Click);
            // 
            // panelTlacitka
            // 
            this.panelTlacitka.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTlacitka.Controls.Add(this.btnOk);
            this.panelTlacitka.Controls.Add(this.btnStorno);
            this.panelTlacitka.Location = new System.Drawing.Point(336, 17);
            this.panelTlacitka.Name = "panelTlacitka";
            this.panelTlacitka.Size = new System.Drawing.Size(274, 23);
            this.panelTlacitka.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Location = new System.Drawing.Point(154, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnStorno
            // 
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStorno.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnStorno.Location = new System.Drawing.Point(214, 0);
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Size = new System.Drawing.Size(60, 23);
            this.btnStorno.TabIndex = 1;
            this.btnStorno.Text = "Storno";
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // btnFontAplikace
            // 
            this.btnFontAplikace.Location = new System.Drawing.Point(16, 47);
            this.btnFontAplikace.Name = "btnFontAplikace";
            this.btnFontAplikace.Size = new System.Drawing.Size(110, 23);
            this.btnFontAplikace.TabIndex = 1;
            this.btnFontAplikace.Text = "Výběr písma";
            this.btnFontAplikace.Click += new System.EventHandler(this.btnFontAplikace_Click);
            // 
            // fontDialog1
            // 
            this.fontDialog1.AllowScriptChange = false;
            this.fontDialog1.AllowVerticalFonts = false;
            this.fontDialog1.FontMustExist = true;
            this.fontDialog1.ScriptsOnly = true;
            this.fontDialog1.ShowEffects = false;
            // 
            // lblFontAplikace
            // 
            this.lblFontAplikace.Location = new System.Drawing.Point(131, 52);
            this.lblFontAplikace.Name = "lblFontAplikace";
            this.lblFontAplikace.Size = new System.Drawing.Size(113, 13);
            this.lblFontAplikace.TabIndex = 6;
            this.lblFontAplikace.Text = "způsobí restart aplikace";
            // 
            // lblVzhledAplikace
            // 
            this.lblVzhledAplikace.Location = new System.Drawing.Point(131, 23);
            this.lblVzhledAplikace.Name = "lblVzhledAplikace";
            this.lblVzhledAplikace.Size = new System.Drawing.Size(83, 13);
            this.lblVzhledAplikace.TabIndex = 6;
            this.lblVzhledAplikace.Text = "provede se ihned";
            // 
            // tabHlavni
            // 
            this.tabHlavni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabHlavni.Location = new System.Drawing.Point(0, 0);
            this.tabHlavni.Name = "tabHlavni";
            this.tabHlavni.SelectedTabPage = this.tabPageZakladni;
            this.tabHlavni.Size = new System.Drawing.Size(285, 168);
            this.tabHlavni.TabIndex = 7;
            this.tabHlavni.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageZakladni});
            // 
            // tabPageZakladni
            // 
            this.tabPageZakladni.Controls.Add(this.lblVzhledAplikace);
            this.tabPageZakladni.Controls.Add(this.btnVzhledAplikace);
            this.tabPageZakladni.Controls.Add(this.lblFontAplikace);
            this.tabPageZakladni.Controls.Add(this.btnFontAplikace);
            this.tabPageZakladni.Name = "tabPageZakladni";
            this.tabPageZakladni.Size = new System.Drawing.Size(278, 140);
            this.tabPageZakladni.Text = "Základní";
            // 
            // FrmSpravaAplikace
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(285, 168);
            this.Controls.Add(this.tabHlavni);
            this.Controls.Add(this.panelTlacitka);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSpravaAplikace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Správa aplikace";
            ((System.ComponentModel.ISupportInitialize)(this.panelTlacitka)).EndInit();
            this.panelTlacitka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabHlavni)).EndInit();
            this.tabHlavni.ResumeLayout(false);
            this.tabPageZakladni.ResumeLayout(false);
            this.tabPageZakladni.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion // InitializeComponent
    }
}
