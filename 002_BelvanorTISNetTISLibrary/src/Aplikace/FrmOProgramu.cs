/*
 * Builds an About dialog. The constructor creates four labels and one close button, then fills the
 * labels with the product name and version and with the support email, support web and product web
 * taken from the library's settings. The single button serves as both the accept and the cancel
 * button.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Belvanor.TISNet.TISLibrary.Properties;

namespace Belvanor.TISNet.TISLibrary.Aplikace
{
    /// <summary>
    /// Formulář s informacemi o programu a kontakty na podporu.
    /// </summary>
    public class FrmOProgramu : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose finds it null and only the base
        /// disposal runs; the labels and button are disposed as child controls of the form.
        /// </summary>
        private IContainer components = null;
        private LabelControl lblProgram;
        private LabelControl lblPodporaEmail;
        private LabelControl lblPodporaWeb;
        private LabelControl lblProduktWeb;
        private SimpleButton btnZavrit;

        /// <summary>
        /// Vytvoří novou instanci <see cref="FrmOProgramu" />
        /// </summary>
        public FrmOProgramu()
        {
            InitializeComponent();
            lblProgram.Text = string.Format("{0} {1}", Application.ProductName, Application.ProductVersion);
            lblPodporaEmail.Text = string.Format("Email podpory: {0}", Settings.Default.PodporaEmail);
            lblPodporaWeb.Text = string.Format("Web podpory: {0}", Settings.Default.PodporaWeb);
            lblProduktWeb.Text = string.Format("Web produktu: {0}", Settings.Default.ProduktWeb);
        }

        /// <summary>
        /// Uvolní použité prostředky.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblProgram = new LabelControl();
            lblPodporaEmail = new LabelControl();
            lblPodporaWeb = new LabelControl();
            lblProduktWeb = new LabelControl();
            btnZavrit = new SimpleButton();
            SuspendLayout();
            // 
            // lblProgram
            // 
            lblProgram.Location = new System.Drawing.Point(12, 12);
            lblProgram.Name = "lblProgram";
            lblProgram.TabIndex = 0;
            // 
            // lblPodporaEmail
            // 
            lblPodporaEmail.Location = new System.Drawing.Point(12, 40);
            lblPodporaEmail.Name = "lblPodporaEmail";
            lblPodporaEmail.TabIndex = 1;
            // 
            // lblPodporaWeb
            // 
            lblPodporaWeb.Location = new System.Drawing.Point(12, 60);
            lblPodporaWeb.Name = "lblPodporaWeb";
            lblPodporaWeb.TabIndex = 2;
            // 
            // lblProduktWeb
            // 
            lblProduktWeb.Location = new System.Drawing.Point(12, 80);
            lblProduktWeb.Name = "lblProduktWeb";
            lblProduktWeb.TabIndex = 3;
            // 
            // btnZavrit
            // 
            btnZavrit.DialogResult = DialogResult.Cancel;
            btnZavrit.Location = new System.Drawing.Point(227, 108);
            btnZavrit.Name = "btnZavrit";
            btnZavrit.Size = new System.Drawing.Size(75, 23);
            btnZavrit.TabIndex = 4;
            btnZavrit.Text = "Zavřít";
            // 
            // FrmOProgramu
            // 
            AcceptButton = btnZavrit;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnZavrit;
            ClientSize = new System.Drawing.Size(314, 143);
            Controls.Add(lblProgram);
            Controls.Add(lblPodporaEmail);
            Controls.Add(lblPodporaWeb);
            Controls.Add(lblProduktWeb);
            Controls.Add(btnZavrit);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmOProgramu";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "O programu";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
