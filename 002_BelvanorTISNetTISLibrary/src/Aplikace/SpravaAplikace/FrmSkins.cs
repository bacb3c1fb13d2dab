/*
 * Lets the user pick the DevExpress look-and-feel for the whole application and applies each
 * choice live to UserLookAndFeel.Default as soon as a control changes. The constructor takes a
 * snapshot of the current style, skin name and Windows theme flag. It then fills the controls
 * while the nacitani flag mutes their handlers, and enables only the options that fit the current
 * state. The three change handlers keep the controls' enabled states consistent and switch the
 * application's visual style state. Closing with Storno (DialogResult.Abort) makes
 * FrmSkins_FormClosing restore the snapshot, while closing with OK keeps what is already applied.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Belvanor.TISNet.TISLibrary.Pomucky;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.Skins;

namespace Belvanor.TISNet.TISLibrary.Aplikace.SpravaAplikace
{
    /// <summary>
    /// A dialog to customize the appearance of the application.
    /// </summary>
    public class FrmSkins : DevExpress.XtraEditors.XtraForm
    {
        #region Fields
        /// <summary>
        /// True on Vista with desktop composition off; in that case the Windows Theme box is shown
        /// checked and locked, and the Skin option is disabled.
        /// </summary>
        private bool activeUseNativeVista;
        /// <summary>
        /// The theme flag, style and skin name as they were when the dialog opened;
        /// FrmSkins_FormClosing passes these three back to SetStyle when the dialog is cancelled.
        /// </summary>
        private bool activeUseWindowsXPTheme;
        private LookAndFeelStyle activeLookAndFeelStyle;
        private string activeSkinName;
        /// <summary>
        /// True only while the constructor fills the controls, so the change handlers return at
        /// once and the initial values are not applied back to the look-and-feel.
        /// </summary>
        private bool nacitani;
        private System.Windows.Forms.FontDialog fontDialog1;
        private DevExpress.XtraEditors.PanelControl panelPozadi;
        private DevExpress.XtraEditors.PanelControl panelVolby;
        private DevExpress.XtraEditors.RadioGroup rbStyle;
        private DevExpress.XtraEditors.ListBoxControl listSkins;
        private DevExpress.XtraEditors.PanelControl panelTlacitka;
        private DevExpress.XtraEditors.SimpleButton btnStorno;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.PanelControl panelHlavicka;
        private DevExpress.XtraEditors.CheckEdit cbWindowsTheme;

        /// <summary>
        /// Whether to allow the use of native Vista appearance.
        /// </summary>
        private bool allowNativeVista
        {
            // Reads the check box directly, so it reflects the current unconfirmed choice rather
            // than the snapshot.
            get { return cbWindowsTheme.Checked; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion // Fields

        #region FrmSkins
        /// <summary>
        /// A dialog to customize the appearance of the application.
        /// </summary>
        public FrmSkins()
        {
            InitializeComponent();

            activeUseNativeVista = NativeVista.IsVista && !NativeVista.IsCompositionEnabled();
            activeLookAndFeelStyle = UserLookAndFeel.Default.Style;
            activeSkinName = UserLookAndFeel.Default.SkinName;
            activeUseWindowsXPTheme = UserLookAndFeel.Default.UseWindowsXPTheme;

            nacitani = true;
            cbWindowsTheme.Enabled = !activeUseNativeVista;
            // With native Vista the box is checked regardless of the XP theme flag and cannot be
            // changed; otherwise it mirrors that flag.
            cbWindowsTheme.Checked = activeUseNativeVista || activeUseWindowsXPTheme;

            rbStyle.Enabled = !activeUseWindowsXPTheme;
            // Index 4 is the Skin item, which is unavailable under native Vista.
            rbStyle.Properties.Items[4].Enabled = !activeUseNativeVista;
            // Looks the item up by its value, the style cast to int; the designer gives the five
            // items values 0 to 4 in index order, so Office2003 (3) selects index 3.
            rbStyle.SelectedIndex = rbStyle.Properties.Items.GetItemIndexByValue((int)activeLookAndFeelStyle);
            int skinCount = SkinManager.Default.Skins.Count;
            string[] skinNames = new string[skinCount];
            for (int i = 0; i < skinCount; i++)
                skinNames[i] = SkinManager.Default.Skins[i].SkinName;
            // Names arrive in SkinManager order and the list then sorts them, so the active skin
            // is selected by name, not by position.
            listSkins.Items.AddRange(skinNames);
            listSkins.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            listSkins.SelectedItem = activeSkinName;
            // Skins can be picked only with the "Skin" style, without native Vista and without the
            // Windows theme.
            listSkins.Enabled = !activeUseNativeVista && !activeUseWindowsXPTheme && rbStyle.SelectedIndex == 4;
            nacitani = false;
        }
        #endregion // FrmSkins

        #region cbWindowsTheme_CheckedChanged
        /// <summary>
        /// Called when we change the use of Windows themes.
        /// </summary>
        private void cbWindowsTheme_CheckedChanged(object sender, System.EventArgs e)
        {
            if (nacitani)
                return;

            bool useWindowsXPTheme = cbWindowsTheme.Checked;

            rbStyle.Enabled = !useWindowsXPTheme;
            listSkins.Enabled = !useWindowsXPTheme && rbStyle.SelectedIndex == 4;
            // Visual styles stay on only when the theme is used or Office2003 (index 3) is
            // selected; every other combination turns them off for the whole application.
            if (!useWindowsXPTheme && rbStyle.SelectedIndex != 3)
                System.Windows.Forms.Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.NoneEnabled;
            else
                System.Windows.Forms.Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
            // Takes effect at once. Storno reverts it in FrmSkins_FormClosing.
            UserLookAndFeel.Default.UseWindowsXPTheme = useWindowsXPTheme;
        }
        #endregion

        #region rbStyle_SelectedIndexChanged
        /// <summary>
        /// Called when we change the type of skin to use.
        /// </summary>
        private void rbStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A negative index means no item is selected, so there is no value to apply.
            if (nacitani || rbStyle.SelectedIndex < 0)
                return;

            listSkins.Enabled = rbStyle.SelectedIndex == 4;

            if (rbStyle.SelectedIndex != 3)
                System.Windows.Forms.Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.NoneEnabled;
            else
                System.Windows.Forms.Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
            // The item value is cast straight to LookAndFeelStyle, e.g. UltraFlat at index 1
            // applies style 1.
            UserLookAndFeel.Default.Style = (LookAndFeelStyle)rbStyle.Properties.Items[rbStyle.SelectedIndex].Value;
            // Choosing a style always drops the Windows theme; rbStyle is disabled while the theme
            // box is checked, so the two are not set together here.
            UserLookAndFeel.Default.UseWindowsXPTheme = false;
        }
        #endregion

        #region listSkins_SelectedIndexChanged
        /// <summary>
        /// Called when we change the skin to use.
        /// </summary>
        private void listSkins_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (nacitani || listSkins.SelectedIndex < 0)
                return;

            // Applies the named skin at once; the list is enabled only while the Skin style is
            // selected.
            UserLookAndFeel.Default.SetSkinStyle(listSkins.SelectedItem.ToString());
        }
        #endregion

        #region FrmSkins_FormClosing
        /// <summary>
        /// Restore the previously active skin if we are cancelling.
        /// </summary>
        private void FrmSkins_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // btnStorno carries DialogResult.Abort and is the CancelButton, so Storno or Escape
            // lands here; OK skips this and keeps the live settings.
            if (this.DialogResult == System.Windows.Forms.DialogResult.Abort)
            {
                // Restores the snapshot in one call and keeps the current UseDefaultLookAndFeel
                // value unchanged.
                UserLookAndFeel.Default.SetStyle(activeLookAndFeelStyle, activeUseWindowsXPTheme, UserLookAndFeel.Default.UseDefaultLookAndFeel, activeSkinName);
                // Called after the restore, so it works from the reverted settings.
                Pomucky.DevEx.NastavitVisualniStyly();
            }
        }
        #endregion // FrmSkins_FormClosing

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSkins));
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.panelPozadi = new DevExpress.XtraEditors.PanelControl();
            this.panelVolby = new DevExpress.XtraEditors.PanelControl();
            this.rbStyle = new DevExpress.XtraEditors.RadioGroup();
            this.listSkins = new DevExpress.XtraEditors.ListBoxControl();
            this.panelHlavicka = new DevExpress.XtraEditors.PanelControl();
            this.cbWindowsTheme = new DevExpress.XtraEditors.CheckEdit();
            this.panelTlacitka = new DevExpress.XtraEditors.PanelControl();
            this.btnStorno = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelPozadi)).BeginInit();
            this.panelPozadi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelVolby)).BeginInit();
            this.panelVolby.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listSkins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHlavicka)).BeginInit();
            this.panelHlavicka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbWindowsTheme.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTlacitka)).BeginInit();
            this.panelTlacitka.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPozadi
            // 
            this.panelPozadi.Controls.Add(this.panelVolby);
            this.panelPozadi.Controls.Add(this.panelHlavicka);
            this.panelPozadi.Controls.Add(this.panelTlacitka);
            this.panelPozadi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPozadi.Location = new System.Drawing.Point(0, 0);
            this.panelPozadi.Margin = new System.Windows.Forms.Padding(0);
            this.panelPozadi.Name = "panelPozadi";
            this.panelPozadi.Padding = new System.Windows.Forms.Padding(10);
            this.panelPozadi.Size = new System.Drawing.Size(240, 240);
            this.panelPozadi.TabIndex = 5;
            // 
            // panelVolby
            // 
            this.panelVolby.Controls.Add(this.rbStyle);
            this.panelVolby.Controls.Add(this.listSkins);
            this.panelVolby.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVolby.Location = new System.Drawing.Point(12, 32);
            this.panelVolby.Name = "panelVolby";
            this.panelVolby.Size = new System.Drawing.Size(216, 163);
            this.panelVolby.TabIndex = 6;
            // 
            // rbStyle
            // 
            this.rbStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbStyle.Location = new System.Drawing.Point(2, 2);
            this.rbStyle.Name = "rbStyle";
            this.rbStyle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Flat"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "UltraFlat"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Style3D"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Office2003"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "Skin")});
            this.rbStyle.Size = new System.Drawing.Size(92, 159);
            this.rbStyle.TabIndex = 3;
            this.rbStyle.SelectedIndexChanged += new System.EventHandler(this.rbStyle_SelectedIndexChanged);
            // 
            // listSkins
            // 
            this.listSkins.Dock = System.Windows.Forms.DockStyle.Right;
            this.listSkins.Location = new System.Drawing.Point(94, 2);
            this.listSkins.Name = "listSkins";
            this.listSkins.Size = new System.Drawing.Size(120, 159);
            this.listSkins.TabIndex = 2;
            this.listSkins.SelectedIndexChanged += new System.EventHandler(this.listSkins_SelectedIndexChanged);
            // 
            // panelHlavicka
            // 
            this.panelHlavicka.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHlavicka.Controls.Add(this.cbWindowsTheme);
            this.panelHlavicka.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHlavicka.Location = new System.Drawing.Point(12, 12);
            this.panelHlavicka.Name = "panelHlavicka";
            this.panelHlavicka.Size = new System.Drawing.Size(216, 20);
            this.panelHlavicka.TabIndex = 5;
            // 
            // cbWindowsTheme
            // 
            this.cbWindowsTheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbWindowsTheme.Location = new System.Drawing.Point(0, 0);
            this.cbWindowsTheme.Name = "cbWindowsTheme";
            this.cbWindowsTheme.Properties.Caption = "Windows Theme";
            this.cbWindowsTheme.Size = new System.Drawing.Size(216, 18);
            this.cbWindowsTheme.TabIndex = 0;
            this.cbWindowsTheme.CheckedChanged += new System.EventHandler(this.cbWindowsTheme_CheckedChanged);
            // 
            // panelTlacitka
            // 
            this.panelTlacitka.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTlacitka.Controls.Add(this.btnStorno);
            this.panelTlacitka.Controls.Add(this.btnOk);
            this.panelTlacitka.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTlacitka.Location = new System.Drawing.Point(12, 195);
            this.panelTlacitka.Name = "panelTlacitka";
            this.panelTlacitka.Padding = new System.Windows.Forms.Padding(60, 10, 0, 0);
            this.panelTlacitka.Size = new System.Drawing.Size(216, 33);
            this.panelTlacitka.TabIndex = 4;
            // 
            // btnStorno
            // 
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnStorno.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnStorno.Location = new System.Drawing.Point(156, 10);
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Size = new System.Drawing.Size(60, 23);
            this.btnStorno.TabIndex = 1;
            this.btnStorno.Text = "Storno";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnOk.Location = new System.Drawing.Point(60, 10);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // FrmSkins
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(240, 240);
            this.ControlBox = false;
            this.Controls.Add(this.panelPozadi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSkins";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Výběr vzhledu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSkins_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelPozadi)).EndInit();
            this.panelPozadi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelVolby)).EndInit();
            this.panelVolby.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listSkins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHlavicka)).EndInit();
            this.panelHlavicka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbWindowsTheme.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTlacitka)).EndInit();
            this.panelTlacitka.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion // InitializeComponent
    }
}
