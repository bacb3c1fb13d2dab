/*
 * Shows an application error held in a ChybaAplikace and lets the user copy it to the clipboard,
 * save it to a text file or send it by email. The constructor stores the error and sets the layout
 * defaults. OnLoad then moves the window down, shrinks it so only the summary and the button row
 * show, applies read-only mode and binds the error to the editors. The details toggle grows the
 * window upward to reveal the full error text, or collapses it again. Each export route builds its
 * text from the error and Application.ProductName.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Belvanor.TISNet.TISLibrary.Pomucky;
using Belvanor.TISNet.TISLibrary.Properties;

namespace Belvanor.TISNet.TISLibrary.Aplikace
{
    /// <summary>
    /// Formulář pro zobrazení chyby aplikace
    /// </summary>
    public class FrmChyba : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Control whose bottom edge sets the collapsed client height. It is set to the clipboard
        /// button in the row of export buttons.
        /// </summary>
        private Control spodniKontrol;
        /// <summary>
        /// Pixels the window moves down on load and back up when details open. Twice this value is
        /// the margin below spodniKontrol when expanded.
        /// </summary>
        private int posunOkna;
        private bool pouzeKeCteni;

        private IContainer components = null;
        private SimpleButton btnPodrobnostiZobrazit;
        private SimpleButton btnPodrobnostiSkryt;
        private BindingSource chybaAplikaceBindingSource;
        private TextEdit userNameTextEdit;
        private TextEdit userDomainNameTextEdit;
        private TextEdit machineNameTextEdit;
        private TextEdit idUzivateleTextEdit;
        private MemoEdit chybaZpravaTextEdit;
        private MemoEdit chybaTextTextEdit;
        private DateEdit casTimeEdit;
        private SimpleButton btnDoSchranky;
        private SimpleButton btnDoSouboru;
        private SimpleButton btnEmailem;
        private SaveFileDialog saveFileDialog;
        private SimpleButton btnZavrit;

        /// <summary>
        /// Indikuje zda formulář obsahuje pouze editační buňky pro čtení nebo i pro editaci
        /// </summary>
        public bool PouzeKeCteni
        {
            get { return pouzeKeCteni; }
            set
            {
                pouzeKeCteni = value;
                if (value) Pomucky.DevEx.NastavitReadOnlyEditacniKontroly(this); else Pomucky.DevEx.NastavitEditableEditacniKontroly(this);
            }
        }

        private ChybaAplikace chyba;
        /// <summary>
        /// Chyba aplikace
        /// </summary>
        public ChybaAplikace Chyba { get { return chyba; } private set { chyba = value; } }

        /// <summary>
        /// Creates new instance of <see cref="FrmChyba" />
        /// </summary>
        public FrmChyba()
            : this(new ChybaAplikace())
        {
        }

        /// <summary>
        /// Vytvoří novou instanci <see cref="FrmChyba" />
        /// </summary>
        public FrmChyba(ChybaAplikace chyba)
        {
            InitializeComponent();
            InicializaceFormulare(chyba);
        }

        /// <summary>
        /// Handles <see cref="Control.Load" /> event.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            NastaveniFormulare();
        }

        private void InicializaceFormulare(ChybaAplikace chyba)
        {
            Chyba = chyba;

            spodniKontrol = btnDoSchranky;
            posunOkna = 150;
            // Only the field is set here. The setter that switches the editors runs in
            // NastaveniFormulare on load.
            pouzeKeCteni = true;
        }

        private void NastaveniFormulare()
        {
            // With posunOkna 150 and btnDoSchranky at y 125 with height 23, Bottom is 148, so the
            // client height becomes 158. That hides the detail memo, which starts at y 178.
            Top += posunOkna;
            ClientSize = new System.Drawing.Size(ClientSize.Width, spodniKontrol.Bottom + 10);
            // The setter runs only when the flag is true, so a form left editable keeps the
            // editors as they were designed.
            if (pouzeKeCteni) PouzeKeCteni = true;
            // Replaces the type placeholder set in InitializeComponent with the actual error, so
            // the bound editors fill only now.
            chybaAplikaceBindingSource.DataSource = Chyba;
        }

        private void btnZavrit_Click(object sender, EventArgs e) { Close(); }
        private void btnPodrobnosti_Click(object sender, EventArgs e)
        {
            SuspendLayout();
            // A hidden Skryt button means the details are collapsed, so the form expands. For
            // example, 158 grows to 148 + 300 = 448 while the top moves up 150. Collapsing
            // restores 158 and moves the top back down. Both Visible flags flip together, so one
            // button shows at a time.
            if (!btnPodrobnostiSkryt.Visible)
            {
                Top -= posunOkna;
                ClientSize = new System.Drawing.Size(ClientSize.Width, spodniKontrol.Bottom + (posunOkna*2));
            }
            else
            {
                Top += posunOkna;
                ClientSize = new System.Drawing.Size(ClientSize.Width, spodniKontrol.Bottom + 10);
            }
            btnPodrobnostiZobrazit.Visible = !btnPodrobnostiZobrazit.Visible;
            btnPodrobnostiSkryt.Visible = !btnPodrobnostiSkryt.Visible;
            ResumeLayout(false);
        }
        private void btnDoSchranky_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(Chyba.VytvorZpravu(Application.ProductName));
        }

        private void btnDoSouboru_Click(object sender, EventArgs e)
        {
            // Clears the name so the reused dialog does not offer the previous file name.
            saveFileDialog.FileName = null;
            saveFileDialog.ShowDialog(this);
        }

        /// <summary>
        /// FileOk fires only when the user confirms a name, so a cancel writes nothing. A file that
        /// cannot be written is reported and the dialog stays open for another name.
        /// </summary>
        private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                File.WriteAllText(saveFileDialog.FileName, Chyba.VytvorZpravu(Application.ProductName), Encoding.UTF8);
            }
            catch (Exception chybaZapisu) when (chybaZapisu is IOException || chybaZapisu is UnauthorizedAccessException)
            {
                e.Cancel = true;
                EngineAplikace.Zprava(chybaZapisu.Message);
            }
        }

        private void btnEmailem_Click(object sender, EventArgs e)
        {
            var email = ProgramWin.PodporaEmail;
            // The subject and the body are percent-encoded, line breaks included, so characters
            // such as &, #, % and ? survive in the mailto link.
            var emailSubject = Uri.EscapeDataString(String.Format(Resources.ChybaEmailPredmet, Application.ProductName, Chyba.Cas));
            var emailBody = Uri.EscapeDataString(Chyba.VytvorKratkouZpravu(Application.ProductName));
            var mailToLink = String.Format("mailto:{0}?subject={1}&body={2}", email, emailSubject, emailBody);
            // The whole link is cut to 2000 characters before it is handed to the shell, and an
            // escape split by the cut is dropped.
            if (mailToLink.Length > 2000)
            {
                // An escape is three characters (%XX). LastIndexOf searches only positions 1999
                // and 1998, where a % would have its hex digits cut off at 2000. For example, a %
                // at 1999 cuts the link to 1999 characters.
                int rez = mailToLink.LastIndexOf('%', 1999, 2);
                mailToLink = mailToLink.Substring(0, rez < 0 ? 2000 : rez);
            }
            // The shell passes the mailto link to the default mail handler.
            Process.Start(mailToLink);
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

        /// <summary>
        /// Both detail buttons share location 348,30, and Skryt starts hidden. btnZavrit is the
        /// CancelButton, so Escape also closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Label userNameLabel;
            Label userDomainNameLabel;
            Label machineNameLabel;
            Label idUzivateleLabel;
            Label chybaTextLabel;
            Label casLabel;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmChyba));
            btnPodrobnostiZobrazit = new SimpleButton();
            btnPodrobnostiSkryt = new SimpleButton();
            userNameTextEdit = new TextEdit();
            chybaAplikaceBindingSource = new BindingSource(components);
            userDomainNameTextEdit = new TextEdit();
            machineNameTextEdit = new TextEdit();
            idUzivateleTextEdit = new TextEdit();
            chybaZpravaTextEdit = new MemoEdit();
            chybaTextTextEdit = new MemoEdit();
            casTimeEdit = new DateEdit();
            btnDoSchranky = new SimpleButton();
            btnDoSouboru = new SimpleButton();
            btnEmailem = new SimpleButton();
            saveFileDialog = new SaveFileDialog();
            btnZavrit = new SimpleButton();
            userNameLabel = new Label();
            userDomainNameLabel = new Label();
            machineNameLabel = new Label();
            idUzivateleLabel = new Label();
            chybaTextLabel = new Label();
            casLabel = new Label();
            ((ISupportInitialize)userNameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)chybaAplikaceBindingSource).BeginInit();
            ((ISupportInitialize)userDomainNameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)machineNameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)idUzivateleTextEdit.Properties).BeginInit();
            ((ISupportInitialize)chybaZpravaTextEdit.Properties).BeginInit();
            ((ISupportInitialize)chybaTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)casTimeEdit.Properties.VistaTimeProperties).BeginInit();
            ((ISupportInitialize)casTimeEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // userNameLabel
            // 
            userNameLabel.AutoSize = true;
            userNameLabel.Location = new System.Drawing.Point(4, 34);
            userNameLabel.Name = "userNameLabel";
            userNameLabel.Size = new System.Drawing.Size(49, 13);
            userNameLabel.TabIndex = 16;
            userNameLabel.Text = "Uživatel:";
            // 
            // userDomainNameLabel
            // 
            userDomainNameLabel.AutoSize = true;
            userDomainNameLabel.Location = new System.Drawing.Point(3, 8);
            userDomainNameLabel.Name = "userDomainNameLabel";
            userDomainNameLabel.Size = new System.Drawing.Size(50, 13);
            userDomainNameLabel.TabIndex = 13;
            userDomainNameLabel.Text = "Doména:";
            // 
            // machineNameLabel
            // 
            machineNameLabel.AutoSize = true;
            machineNameLabel.Location = new System.Drawing.Point(162, 8);
            machineNameLabel.Name = "machineNameLabel";
            machineNameLabel.Size = new System.Drawing.Size(45, 13);
            machineNameLabel.TabIndex = 14;
            machineNameLabel.Text = "Počítač:";
            // 
            // idUzivateleLabel
            // 
            idUzivateleLabel.AutoSize = true;
            idUzivateleLabel.Location = new System.Drawing.Point(315, 8);
            idUzivateleLabel.Name = "idUzivateleLabel";
            idUzivateleLabel.Size = new System.Drawing.Size(68, 13);
            idUzivateleLabel.TabIndex = 15;
            idUzivateleLabel.Text = "Id Uživatele:";
            // 
            // chybaTextLabel
            // 
            chybaTextLabel.AutoSize = true;
            chybaTextLabel.Location = new System.Drawing.Point(3, 162);
            chybaTextLabel.Name = "chybaTextLabel";
            chybaTextLabel.Size = new System.Drawing.Size(117, 13);
            chybaTextLabel.TabIndex = 18;
            chybaTextLabel.Text = "Podrobný výpis chyby:";
            // 
            // casLabel
            // 
            casLabel.AutoSize = true;
            casLabel.Location = new System.Drawing.Point(177, 34);
            casLabel.Name = "casLabel";
            casLabel.Size = new System.Drawing.Size(29, 13);
            casLabel.TabIndex = 17;
            casLabel.Text = "Čas:";
            // 
            // btnPodrobnostiZobrazit
            // 
            btnPodrobnostiZobrazit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPodrobnostiZobrazit.Location = new System.Drawing.Point(348, 30);
            btnPodrobnostiZobrazit.Name = "btnPodrobnostiZobrazit";
            btnPodrobnostiZobrazit.Size = new System.Drawing.Size(160, 23);
            btnPodrobnostiZobrazit.TabIndex = 4;
            btnPodrobnostiZobrazit.Text = "Zobrazit podrobnosti o chybě";
            btnPodrobnostiZobrazit.Click += new EventHandler(btnPodrobnosti_Click);
            // 
            // btnPodrobnostiSkryt
            // 
            btnPodrobnostiSkryt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPodrobnostiSkryt.Location = new System.Drawing.Point(348, 30);
            btnPodrobnostiSkryt.Name = "btnPodrobnostiSkryt";
            btnPodrobnostiSkryt.Size = new System.Drawing.Size(160, 23);
            btnPodrobnostiSkryt.TabIndex = 5;
            btnPodrobnostiSkryt.Text = "Skrýt podrobnosti o chybě";
            btnPodrobnostiSkryt.Visible = false;
            btnPodrobnostiSkryt.Click += new EventHandler(btnPodrobnosti_Click);
            // 
            // userNameTextEdit
            // 
            userNameTextEdit.DataBindings.Add(new Binding("EditValue", chybaAplikaceBindingSource, "UserName", true));
            userNameTextEdit.Location = new System.Drawing.Point(54, 31);
            userNameTextEdit.Name = "userNameTextEdit";
            userNameTextEdit.Size = new System.Drawing.Size(123, 20);
            userNameTextEdit.TabIndex = 10;
            // 
            // chybaAplikaceBindingSource
            // 
            chybaAplikaceBindingSource.DataSource = typeof(ChybaAplikace);
            // 
            // userDomainNameTextEdit
            // 
            userDomainNameTextEdit.DataBindings.Add(new Binding("EditValue", chybaAplikaceBindingSource, "UserDomainName", true));
            userDomainNameTextEdit.Location = new System.Drawing.Point(54, 5);
            userDomainNameTextEdit.Name = "userDomainNameTextEdit";
            userDomainNameTextEdit.Size = new System.Drawing.Size(102, 20);
            userDomainNameTextEdit.TabIndex = 7;
            // 
            // machineNameTextEdit
            // 
            machineNameTextEdit.DataBindings.Add(new Binding("EditValue", chybaAplikaceBindingSource, "MachineName", true));
            machineNameTextEdit.Location = new System.Drawing.Point(207, 5);
            machineNameTextEdit.Name = "machineNameTextEdit";
            machineNameTextEdit.Size = new System.Drawing.Size(102, 20);
            machineNameTextEdit.TabIndex = 8;
            // 
            // idUzivateleTextEdit
            // 
            idUzivateleTextEdit.DataBindings.Add(new Binding("EditValue", chybaAplikaceBindingSource, "IdUzivatele", true));
            idUzivateleTextEdit.Location = new System.Drawing.Point(382, 5);
            idUzivateleTextEdit.Name = "idUzivateleTextEdit";
            idUzivateleTextEdit.Size = new System.Drawing.Size(220, 20);
            idUzivateleTextEdit.TabIndex = 9;
            // 
            // chybaZpravaTextEdit
            // 
            chybaZpravaTextEdit.DataBindings.Add(new Binding("EditValue", chybaAplikaceBindingSource, "ChybaZprava", true));
            chybaZpravaTextEdit.Location = new System.Drawing.Point(6, 59);
            chybaZpravaTextEdit.Name = "chybaZpravaTextEdit";
            chybaZpravaTextEdit.Size = new System.Drawing.Size(596, 60);
            chybaZpravaTextEdit.TabIndex = 0;
            chybaZpravaTextEdit.TabStop = false;
            // 
            // chybaTextTextEdit
            // 
            chybaTextTextEdit.DataBindings.Add(new Binding("EditValue", chybaAplikaceBindingSource, "ChybaText", true));
            chybaTextTextEdit.Location = new System.Drawing.Point(6, 178);
            chybaTextTextEdit.Name = "chybaTextTextEdit";
            chybaTextTextEdit.Size = new System.Drawing.Size(596, 225);
            chybaTextTextEdit.TabIndex = 6;
            chybaTextTextEdit.TabStop = false;
            // 
            // casTimeEdit
            // 
            casTimeEdit.DataBindings.Add(new Binding("EditValue", chybaAplikaceBindingSource, "Cas", true));
            casTimeEdit.EditValue = new DateTime(2010, 3, 15, 0, 0, 0, 0);
            casTimeEdit.Location = new System.Drawing.Point(207, 31);
            casTimeEdit.Name = "casTimeEdit";
            casTimeEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            casTimeEdit.Properties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            casTimeEdit.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            casTimeEdit.Properties.EditFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            casTimeEdit.Properties.EditFormat.FormatType = FormatType.DateTime;
            casTimeEdit.Properties.Mask.EditMask = "dd.MM.yyyy HH:mm:ss";
            casTimeEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            casTimeEdit.Properties.VistaTimeProperties.Mask.EditMask = "dd.MM.yyyy HH:mm:ss";
            casTimeEdit.Size = new System.Drawing.Size(122, 20);
            casTimeEdit.TabIndex = 11;
            // 
            // btnDoSchranky
            // 
            btnDoSchranky.Location = new System.Drawing.Point(16, 125);
            btnDoSchranky.Name = "btnDoSchranky";
            btnDoSchranky.Size = new System.Drawing.Size(160, 23);
            btnDoSchranky.TabIndex = 1;
            btnDoSchranky.Text = "Kopírovat zprávu do Schránky";
            btnDoSchranky.Click += new EventHandler(btnDoSchranky_Click);
            // 
            // btnDoSouboru
            // 
            btnDoSouboru.Location = new System.Drawing.Point(206, 125);
            btnDoSouboru.Name = "btnDoSouboru";
            btnDoSouboru.Size = new System.Drawing.Size(160, 23);
            btnDoSouboru.TabIndex = 2;
            btnDoSouboru.Text = "Uložit zprávu do souboru";
            btnDoSouboru.Click += new EventHandler(btnDoSouboru_Click);
            // 
            // btnEmailem
            // 
            btnEmailem.Location = new System.Drawing.Point(396, 125);
            btnEmailem.Name = "btnEmailem";
            btnEmailem.Size = new System.Drawing.Size(160, 23);
            btnEmailem.TabIndex = 3;
            btnEmailem.Text = "Odeslat zprávu Emailem";
            btnEmailem.Click += new EventHandler(btnEmailem_Click);
            // 
            // saveFileDialog
            // 
            saveFileDialog.DefaultExt = "txt";
            saveFileDialog.Filter = "Textové soubory (*.txt)|*.txt";
            saveFileDialog.Title = "Uložení souboru chyby";
            saveFileDialog.FileOk += new CancelEventHandler(saveFileDialog_FileOk);
            // 
            // btnZavrit
            // 
            btnZavrit.DialogResult = DialogResult.Cancel;
            btnZavrit.Location = new System.Drawing.Point(552, 30);
            btnZavrit.Name = "btnZavrit";
            btnZavrit.Size = new System.Drawing.Size(50, 23);
            btnZavrit.TabIndex = 12;
            btnZavrit.Text = "Zavřít";
            btnZavrit.Click += new EventHandler(btnZavrit_Click);
            // 
            // FrmChyba
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnZavrit;
            ClientSize = new System.Drawing.Size(608, 413);
            Controls.Add(btnZavrit);
            Controls.Add(btnEmailem);
            Controls.Add(btnDoSouboru);
            Controls.Add(btnDoSchranky);
            Controls.Add(chybaTextLabel);
            Controls.Add(idUzivateleTextEdit);
            Controls.Add(machineNameTextEdit);
            Controls.Add(userDomainNameTextEdit);
            Controls.Add(userNameTextEdit);
            Controls.Add(btnPodrobnostiZobrazit);
            Controls.Add(btnPodrobnostiSkryt);
            Controls.Add(chybaZpravaTextEdit);
            Controls.Add(chybaTextTextEdit);
            Controls.Add(casTimeEdit);
            Controls.Add(casLabel);
            Controls.Add(machineNameLabel);
            Controls.Add(userDomainNameLabel);
            Controls.Add(userNameLabel);
            Controls.Add(idUzivateleLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(606, 132);
            Name = "FrmChyba";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Chyba";
            ((ISupportInitialize)userNameTextEdit.Properties).EndInit();
            ((ISupportInitialize)chybaAplikaceBindingSource).EndInit();
            ((ISupportInitialize)userDomainNameTextEdit.Properties).EndInit();
            ((ISupportInitialize)machineNameTextEdit.Properties).EndInit();
            ((ISupportInitialize)idUzivateleTextEdit.Properties).EndInit();
            ((ISupportInitialize)chybaZpravaTextEdit.Properties).EndInit();
            ((ISupportInitialize)chybaTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)casTimeEdit.Properties.VistaTimeProperties).EndInit();
            ((ISupportInitialize)casTimeEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
