/*
 * Shows the given certificates in a list, each labelled by its Subject, and lets the user confirm
 * one with OK. DotNetCrypto.VybratCertifikatZUloziste opens it as a dialog and reads Certifikat
 * only when the result is OK.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Belvanor.PdfCrypto
{
    /// <summary>
    /// Výběr certifikátu z úložiště (náhrada X509Certificate2UI, které pod Mono není).
    /// </summary>
    public class FrmVyberCertifikatu : DevExpress.XtraEditors.XtraForm
    {
        private ListBoxControl seznamCertifikatu;
        private SimpleButton btnOk;
        private SimpleButton btnStorno;

        /// <summary>
        /// Vytvoří formulář se seznamem zadaných certifikátů.
        /// </summary>
        public FrmVyberCertifikatu(X509Certificate2Collection certifikaty)
        {
            InitializeComponent();
            // Each list item is the certificate object itself, shown through its Subject, so
            // Certifikat can cast the selection straight back.
            seznamCertifikatu.DisplayMember = "Subject";
            foreach (X509Certificate2 certifikat in certifikaty)
                seznamCertifikatu.Items.Add(certifikat);
        }

        /// <summary>
        /// Vybraný certifikát nebo null.
        /// </summary>
        public X509Certificate2 Certifikat
        {
            get { return (X509Certificate2)seznamCertifikatu.SelectedItem; }
        }

        private void seznamCertifikatu_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // OK is disabled in InitializeComponent and becomes enabled only while a row is
            // selected; SelectedIndex -1 means no row.
            btnOk.Enabled = seznamCertifikatu.SelectedIndex >= 0;
        }

        private void InitializeComponent()
        {
            this.seznamCertifikatu = new DevExpress.XtraEditors.ListBoxControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnStorno = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.seznamCertifikatu)).BeginInit();
            this.SuspendLayout();
            // 
            // seznamCertifikatu
            // 
            this.seznamCertifikatu.Location = new System.Drawing.Point(12, 12);
            this.seznamCertifikatu.Name = "seznamCertifikatu";
            this.seznamCertifikatu.Size = new System.Drawing.Size(460, 160);
            this.seznamCertifikatu.TabIndex = 0;
            this.seznamCertifikatu.SelectedIndexChanged += new System.EventHandler(this.seznamCertifikatu_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(316, 181);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnStorno
            // 
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStorno.Location = new System.Drawing.Point(397, 181);
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Size = new System.Drawing.Size(75, 23);
            this.btnStorno.TabIndex = 2;
            this.btnStorno.Text = "Storno";
            // 
            // FrmVyberCertifikatu
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(484, 216);
            this.Controls.Add(this.seznamCertifikatu);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnStorno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVyberCertifikatu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Výběr certifikátu";
            ((System.ComponentModel.ISupportInitialize)(this.seznamCertifikatu)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
