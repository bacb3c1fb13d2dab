/*
 * Drives the PDF signing settings window FrmMain, the program start, the certificate choice dialog
 * and the lookup of a certificate by serial number, checking what the window shows and what lands
 * in Settings.Default. For each test the constructor resets the settings and adds a test
 * certificate from an embedded resource to the current user's personal store; Dispose removes it
 * and resets again. Otevrit saves the settings before showing the window, so the window loads
 * whatever the test stored. Editors are reached by reflection, values commit on focus loss, and
 * modal dialogs are answered by Idle handlers registered before the opening click.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Belvanor.PdfCrypto;
using Belvanor.PodepsatPdf;
using Belvanor.TISNet.TISLibrary.Aplikace;
using DevExpress.XtraEditors;
using Xunit;
using static Belvanor.Tests.Ovladani;
using Settings = Belvanor.PodepsatPdf.Properties.Settings;

namespace Belvanor.Tests
{
    public class PodepsatPdfTesty : IDisposable
    {
        /// <summary>
        /// A file path used only as a value: tests put it into the settings or the file dialog's
        /// FileName and expect the same string back.
        /// </summary>
        const string Soubor = "/tmp/podpis.pfx";
        /// <summary>
        /// Test certificate from the embedded resource Zkusebni.cer; tests identify it by
        /// SerialNumber and expect its Subject in the certificate editor.
        /// </summary>
        readonly X509Certificate2 certifikat;

        /// <summary>Zkušební certifikát je v osobním úložišti jen po dobu testu.</summary>
        public PodepsatPdfTesty()
        {
            // Reset first so every test starts from default settings, whatever an earlier test
            // saved; tests run one at a time because the assembly disables parallel execution.
            Settings.Default.Reset();
            using (var data = GetType().Assembly.GetManifestResourceStream("Zkusebni.cer"))
            {
                var bajty = new byte[data.Length];
                data.Read(bajty, 0, bajty.Length);
                certifikat = new X509Certificate2(bajty);
            }
            // The certificate must be in CurrentUser\My so the selection dialog lists it and the
            // lookup by serial number finds it.
            Uloziste(u => u.Add(certifikat));
        }

        public void Dispose()
        {
            // Removes the certificate and resets the settings, so neither the store nor saved
            // values carry over into the next test.
            Uloziste(u => u.Remove(certifikat));
            Settings.Default.Reset();
        }

        /// <summary>
        /// Opens the current user's personal store for writing, runs the action on it and closes
        /// the store in finally, even when the action throws.
        /// </summary>
        static void Uloziste(Action<X509Store> akce)
        {
            var uloziste = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            uloziste.Open(OpenFlags.ReadWrite);
            try { akce(uloziste); }
            finally { uloziste.Close(); }
        }

        /// <summary>
        /// Passed settings overwrite the stored PdfPodpis; without them, defaults from
        /// Program.VytvoritNastaveniPodpisu are filled in only when nothing is stored yet. Save
        /// always runs, so anything the test set on Settings.Default just before (a certificate
        /// serial number or file) is persisted before the window loads. Zobrazit then shows the
        /// form and pumps messages so Load runs.
        /// </summary>
        static FrmMain Otevrit(NastaveniPodpisu nastaveni = null)
        {
            if (nastaveni != null || Settings.Default.PdfPodpis == null)
                Settings.Default.PdfPodpis = nastaveni ?? Program.VytvoritNastaveniPodpisu();
            Settings.Default.Save();
            return Zobrazit(new FrmMain());
        }

        /// <summary>
        /// GetField gives null for an unknown name, so a misspelt field ends in a
        /// NullReferenceException rather than a failed assert.
        /// </summary>
        static BaseEdit Editor(FrmMain frm, string nazev) => Pole<BaseEdit>(frm, nazev);

        static void Klik(Form frm, string tlacitko) => Pole<SimpleButton>(frm, tlacitko).PerformClick();

        /// <summary>Hodnota zadaná do editoru; do nastavení se zapíše, když editor ztratí fokus.</summary>
        static void Zadat(FrmMain frm, string editor, object hodnota)
        {
            // Setting EditValue alone does not reach the settings. Opustit focuses the editor's
            // first child and then btnOk, pumping messages after each, which gives the focus loss
            // the window reacts to. The editor must have at least one child control.
            BaseEdit e = Editor(frm, editor);
            e.EditValue = hodnota;
            Opustit(e, Pole<SimpleButton>(frm, "btnOk"));
        }

        /// <summary>
        /// Must be called before the click that opens FrmVyberCertifikatu: the dialog is modal, so
        /// the Idle handler runs inside its message loop. It selects the entry with the test
        /// certificate's serial number (First throws if the certificate is not listed) and then
        /// presses the given button, btnOk or btnStorno.
        /// </summary>
        void VybratZkusebniCertifikat(string tlacitko = "btnOk")
        {
            PriOtevreni<FrmVyberCertifikatu>(dialog =>
            {
                var seznam = Pole<ListBoxControl>(dialog, "seznamCertifikatu");
                seznam.SelectedItem = seznam.Items.Cast<X509Certificate2>().First(c => c.SerialNumber == certifikat.SerialNumber);
                Klik(dialog, tlacitko);
            });
        }

        [Fact]
        public void StartBezNastaveniZobraziVychozi()
        {
            object font = null, poloha = null;
            // The settings were reset, so Main starts with no stored PdfPodpis. This handler reads
            // two editors and closes the window; the asserts run after the Main call returns.
            PriOtevreni<FrmMain>(frm =>
            {
                font = Editor(frm, "fontPodpisuTextEdit").EditValue;
                poloha = Editor(frm, "vyberUmisteniPodpisuPoloha").EditValue;
                frm.Close();
            });
            // Main is private, static and takes no arguments, hence the reflection call with null
            // arguments.
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            // Main has stored settings, and the window showed the defaults: Helvetica and the
            // bottom-right position.
            Assert.NotNull(Settings.Default.PdfPodpis);
            Assert.Equal("Helvetica", font);
            Assert.Equal(UmisteniPodpisu.DoleVpravo, poloha);
        }

        [Fact]
        public void OknoUkazeUlozeneNastaveniACertifikat()
        {
            NastaveniPodpisu ulozene = Program.VytvoritNastaveniPodpisu();
            ulozene.Duvod = "Schváleno";
            ulozene.Certifikace = UrovenCertifikace.PovolitFormulareAPoznamky;
            ulozene.Viditelny = true;
            // Set before Otevrit so its Save persists the serial number the window reads on load.
            Settings.Default.VlastniCertifikatSerialNumber = certifikat.SerialNumber;
            using (var frm = Otevrit(ulozene))
            {
                Assert.Equal(certifikat.Subject, Editor(frm, "tbCertifikat").EditValue);
                Assert.Equal("Schváleno", Editor(frm, "duvodTextEdit").EditValue);
                // Reads the text shown by the editor's first child rather than the enum value, so
                // this checks the displayed name of the certification level.
                Assert.Equal("Formuláře a poznámky povoleny", Editor(frm, "vyberCertifikace").Controls[0].Text);
                Assert.True(Editor(frm, "fontPodpisuTextEdit").Enabled);
            }
        }

        /// <summary>
        /// Starts from a saved certificate file and switches to the store. After OK the serial
        /// number is saved and the file path cleared, so only one source stays in the saved
        /// settings, and a reopened window shows the certificate again.
        /// </summary>
        [Fact]
        public void VyberCertifikatuZUlozisteSeUlozi()
        {
            Settings.Default.VlastniCertifikatSoubor = Soubor;
            using (var frm = Otevrit())
            {
                // Index 0 of zdrojCertifikatu is the store and index 1 the file, as this test and
                // CertifikatZeSouboruSeUlozi show.
                Pole<RadioGroup>(frm, "zdrojCertifikatu").SelectedIndex = 0;
                VybratZkusebniCertifikat();
                Klik(frm, "btnZmenitCertifikat");
                Assert.Equal(certifikat.Subject, Editor(frm, "tbCertifikat").EditValue);
                Klik(frm, "btnOk");
            }
            // Reload drops in-memory values and rereads saved ones, so the asserts see only what
            // the window persisted.
            Settings.Default.Reload();
            Assert.Equal(certifikat.SerialNumber, Settings.Default.VlastniCertifikatSerialNumber);
            Assert.True(string.IsNullOrEmpty(Settings.Default.VlastniCertifikatSoubor));
            using (var frm = Otevrit())
                Assert.Equal(certifikat.Subject, Editor(frm, "tbCertifikat").EditValue);
        }

        /// <summary>
        /// Mirror of the store test: choosing the file source empties the certificate editor, the
        /// file name from the dialog is shown and saved, the serial number is cleared, and a
        /// reopened window selects the file source again.
        /// </summary>
        [Fact]
        public void CertifikatZeSouboruSeUlozi()
        {
            Settings.Default.VlastniCertifikatSerialNumber = certifikat.SerialNumber;
            using (var frm = Otevrit())
            {
                Pole<RadioGroup>(frm, "zdrojCertifikatu").SelectedIndex = 1;
                Assert.True(string.IsNullOrEmpty((string)Editor(frm, "tbCertifikat").EditValue));
                var dialog = Pole<OpenFileDialog>(frm, "dialogSoubor");
                dialog.FileName = Soubor;
                // Calls the private FileOk handler with the dialog as sender instead of showing
                // the dialog; the handler picks up the FileName set just above.
                Volat(frm, "dialogSoubor_FileOk", dialog, new CancelEventArgs());
                Assert.Equal(Soubor, Editor(frm, "tbCertifikat").EditValue);
                Klik(frm, "btnOk");
            }
            Settings.Default.Reload();
            Assert.Equal(Soubor, Settings.Default.VlastniCertifikatSoubor);
            Assert.True(string.IsNullOrEmpty(Settings.Default.VlastniCertifikatSerialNumber));
            using (var frm = Otevrit())
            {
                Assert.Equal(1, Pole<RadioGroup>(frm, "zdrojCertifikatu").SelectedIndex);
                Assert.Equal(Soubor, Editor(frm, "tbCertifikat").EditValue);
            }
        }

        /// <summary>
        /// With default settings all seven dependent editors start disabled. Viditelny enables only
        /// the four appearance editors, the time-stamp editors also need their own checkbox, and
        /// clearing Viditelny disables the four again.
        /// </summary>
        [Fact]
        public void ZaskrtnutiPovoliZavislaPole()
        {
            using (var frm = Otevrit())
            {
                var viditelny = new[] { "vyberUmisteniPodpisuPoloha", "umisteniPodpisuStrankaSpinEdit", "fontPodpisuTextEdit", "acro6LayersCheckEdit" }
                    .Select(n => Editor(frm, n)).ToArray();
                var razitko = new[] { "tSAUrlAdresaTextEdit", "tSALoginTextEdit", "tSAHesloTextEdit" }.Select(n => Editor(frm, n)).ToArray();
                Assert.All(viditelny.Concat(razitko), e => Assert.False(e.Enabled));

                Pole<CheckEdit>(frm, "viditelnyCheckEdit").Checked = true;
                Assert.All(viditelny, e => Assert.True(e.Enabled));
                Assert.All(razitko, e => Assert.False(e.Enabled));

                Pole<CheckEdit>(frm, "pridatCasoveRazitkoCheckEdit").Checked = true;
                Assert.All(razitko, e => Assert.True(e.Enabled));

                Pole<CheckEdit>(frm, "viditelnyCheckEdit").Checked = false;
                Assert.All(viditelny, e => Assert.False(e.Enabled));
            }
        }

        [Fact]
        public void NastavitUloziUpravenaPoleAZavre()
        {
            // okno keeps the reference past the using block so IsDisposed can be checked
            // afterwards.
            FrmMain okno;
            using (var frm = okno = Otevrit())
            {
                Pole<CheckEdit>(frm, "viditelnyCheckEdit").Checked = true;
                Pole<CheckEdit>(frm, "pridatCasoveRazitkoCheckEdit").Checked = true;
                Zadat(frm, "duvodTextEdit", "Schváleno");
                Zadat(frm, "umisteniTextEdit", "Praha");
                Zadat(frm, "vyberCertifikace", UrovenCertifikace.ZakazatZmeny);
                Zadat(frm, "vyberZpusobPodepsani", TypPodpisu.CAdES);
                Zadat(frm, "vyberStandardDokumentu", StandardDokumentu.PDFA);
                Zadat(frm, "vyberUmisteniPodpisuPoloha", UmisteniPodpisu.NahoreVlevo);
                // Stránka jako od uživatele: šipka nahoru, zatímco je fokus jinde, pak číslo napsané do pole.
                var stranka = (NumericUpDown)Editor(frm, "umisteniPodpisuStrankaSpinEdit").Controls[0];
                var sipky = stranka.Controls.Cast<Control>().First(c => !(c is TextBox));
                // A press at point (1, 1), the top of the buttons where the up arrow is, sent
                // through the protected OnMouseDown and OnMouseUp.
                var mys = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                Volat(sipky, "OnMouseDown", mys);
                Volat(sipky, "OnMouseUp", mys);
                // The expected page is 4, so the typed text must win over the arrow step; the next
                // Zadat moves focus off the spin box.
                stranka.Controls.OfType<TextBox>().Single().Text = "4";
                Zadat(frm, "fontPodpisuTextEdit", "Courier");
                Zadat(frm, "acro6LayersCheckEdit", false);
                Zadat(frm, "tSAUrlAdresaTextEdit", "http://127.0.0.1/tsa");
                Zadat(frm, "tSALoginTextEdit", "uzivatel");
                Zadat(frm, "tSAHesloTextEdit", "heslo");
                Klik(frm, "btnOk");
            }
            Assert.True(okno.IsDisposed);

            Settings.Default.Reload();
            NastaveniPodpisu n = Settings.Default.PdfPodpis;
            // Both arrays list the fields in the same order; the two true values are Viditelny and
            // PridatCasoveRazitko, set through their checkboxes.
            Assert.Equal(new object[] { "Schváleno", "Praha", UrovenCertifikace.ZakazatZmeny, TypPodpisu.CAdES, StandardDokumentu.PDFA, true,
                UmisteniPodpisu.NahoreVlevo, 4, "Courier", false, true, "http://127.0.0.1/tsa", "uzivatel", "heslo" },
                new object[] { n.Duvod, n.Umisteni, n.Certifikace, n.ZpusobPodepsani, n.StandardPodepsanehoDokumentu, n.Viditelny,
                n.UmisteniPodpisuPoloha, n.UmisteniPodpisuStranka, n.FontPodpisu, n.Acro6Layers, n.PridatCasoveRazitko, n.TSAUrlAdresa, n.TSALogin, n.TSAHeslo });
        }

        /// <summary>
        /// Choosing a certificate writes the serial number into Settings.Default at once, as the
        /// assert shows, and Storno must take that back. No Reload follows, so the checks are on
        /// in-memory settings: no serial number and the default empty reason.
        /// </summary>
        [Fact]
        public void ZavritZahodiUpravy()
        {
            FrmMain okno;
            using (var frm = okno = Otevrit())
            {
                Zadat(frm, "duvodTextEdit", "Neuloženo");
                VybratZkusebniCertifikat();
                Klik(frm, "btnZmenitCertifikat");
                Assert.Equal(certifikat.SerialNumber, Settings.Default.VlastniCertifikatSerialNumber);
                Klik(frm, "btnStorno");
            }
            Assert.True(okno.IsDisposed);
            Assert.True(string.IsNullOrEmpty(Settings.Default.VlastniCertifikatSerialNumber));
            Assert.Equal("", Settings.Default.PdfPodpis.Duvod);
        }

        /// <summary>
        /// Loading defaults resets the editors (empty reason, Helvetica, and the font disabled
        /// because the default signature is not visible), while the stored PdfPodpis keeps Times.
        /// </summary>
        [Fact]
        public void NacistVychoziNahradiUpravy()
        {
            NastaveniPodpisu ulozene = Program.VytvoritNastaveniPodpisu();
            ulozene.Duvod = "Vlastní";
            ulozene.FontPodpisu = "Times";
            ulozene.Viditelny = true;
            using (var frm = Otevrit(ulozene))
            {
                Zadat(frm, "fontPodpisuTextEdit", "Courier");
                Klik(frm, "btnNacistVychozi");
                Assert.Equal("", Editor(frm, "duvodTextEdit").EditValue);
                Assert.Equal("Helvetica", Editor(frm, "fontPodpisuTextEdit").EditValue);
                Assert.False(Editor(frm, "fontPodpisuTextEdit").Enabled);
                Assert.Equal("Times", Settings.Default.PdfPodpis.FontPodpisu);
            }
        }

        /// <summary>
        /// The checkbox writes to Settings.Default as soon as it changes, before OK; after OK and
        /// Reload the value is also persisted.
        /// </summary>
        [Fact]
        public void ZachovatPuvodniSeUkladaDoNastaveni()
        {
            using (var frm = Otevrit())
            {
                var zachovat = Pole<CheckEdit>(frm, "zachovatPuvodni");
                Assert.False(zachovat.Checked);
                zachovat.Checked = true;
                Assert.True(Settings.Default.ZachovatPuvodniNepodepsaneDokumenty);
                Klik(frm, "btnOk");
            }
            Settings.Default.Reload();
            Assert.True(Settings.Default.ZachovatPuvodniNepodepsaneDokumenty);
        }

        /// <summary>
        /// The handler joins the texts of all top-level controls of FrmOProgramu with a bar and
        /// closes it. OnHelpButtonClicked, called directly, must cancel the event and open that
        /// window, whose texts include the support e-mail from the library settings.
        /// </summary>
        [Fact]
        public void NapovedaOtevreOProgramu()
        {
            using (var frm = Otevrit())
            {
                string texty = null;
                PriOtevreni<FrmOProgramu>(o =>
                {
                    texty = string.Join("|", o.Controls.Cast<Control>().Select(c => c.Text));
                    o.Close();
                });
                var udalost = new CancelEventArgs();
                Volat(frm, "OnHelpButtonClicked", udalost);
                Assert.True(udalost.Cancel);
                Assert.Contains(TISNet.TISLibrary.Properties.Settings.Default.PodporaEmail, texty);
            }
        }

        /// <summary>
        /// Lookup by serial number finds the test certificate; an unknown serial number and an
        /// empty string both give null.
        /// </summary>
        [Fact]
        public void CertifikatPodleSerihovehoCisla()
        {
            Assert.Equal(certifikat.Subject, DotNetCrypto.NacistCertifikatZUloziste(certifikat.SerialNumber).Subject);
            Assert.Null(DotNetCrypto.NacistCertifikatZUloziste("0123456789"));
            Assert.Null(DotNetCrypto.NacistCertifikatZUloziste(""));
        }

        /// <summary>
        /// Cancelling the selection dialog leaves no serial number in the settings and no value in
        /// the certificate editor.
        /// </summary>
        [Fact]
        public void ZrusenyVyberCertifikatuNicNezmeni()
        {
            using (var frm = Otevrit())
            {
                VybratZkusebniCertifikat("btnStorno");
                Klik(frm, "btnZmenitCertifikat");
                Assert.True(string.IsNullOrEmpty(Settings.Default.VlastniCertifikatSerialNumber));
                Assert.Null(Editor(frm, "tbCertifikat").EditValue);
            }
        }
    }
}
