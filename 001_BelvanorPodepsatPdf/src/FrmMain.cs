/*
 * Edits PDF signing settings and saves them to the application settings. OnLoad fills the enum
 * combo boxes, binds a clone of Settings.Default.PdfPodpis, and restores the certificate source.
 * Field edits change only that clone, but the certificate choice and the "keep originals" checkbox
 * write straight into Settings.Default. "Nastavit" copies the clone back and saves. "Zavřít"
 * reloads the settings, which throws away the direct writes.
 */
using System;
using Belvanor.TISNet.TISLibrary.Aplikace;
using Belvanor.PdfCrypto;
using Belvanor.PodepsatPdf.Properties;
using System.ComponentModel;

namespace Belvanor.PodepsatPdf
{
	public class FrmMain : DevExpress.XtraEditors.XtraForm
	{
		public FrmMain()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			vyberCertifikace.Properties.Items.AddEnum(typeof(UrovenCertifikace));
			// Items are looked up by the enum's integer value, so each value must equal its
			// position in the list AddEnum built.
			vyberCertifikace.Properties.Items[(int)UrovenCertifikace.Neomezujici].Description = "Žádná";
			vyberCertifikace.Properties.Items[(int)UrovenCertifikace.ZakazatZmeny].Description = "Změny zakázány";
			vyberCertifikace.Properties.Items[(int)UrovenCertifikace.PovolitFormulare].Description = "Formuláře povoleny";
			vyberCertifikace.Properties.Items[(int)UrovenCertifikace.PovolitFormulareAPoznamky].Description = "Formuláře a poznámky povoleny";
			vyberZpusobPodepsani.Properties.Items.AddEnum(typeof(TypPodpisu));
			vyberStandardDokumentu.Properties.Items.AddEnum(typeof(StandardDokumentu));
			vyberUmisteniPodpisuPoloha.Properties.Items.AddEnum(typeof(UmisteniPodpisu));
			vyberUmisteniPodpisuPoloha.Properties.Items[(int)UmisteniPodpisu.NahoreVlevo].Description = "Nahoře vlevo";
			vyberUmisteniPodpisuPoloha.Properties.Items[(int)UmisteniPodpisu.NahoreVpravo].Description = "Nahoře vpravo";
			vyberUmisteniPodpisuPoloha.Properties.Items[(int)UmisteniPodpisu.DoleVlevo].Description = "Dole vlevo";
			vyberUmisteniPodpisuPoloha.Properties.Items[(int)UmisteniPodpisu.DoleVpravo].Description = "Dole vpravo";
			// The clone keeps edits away from the stored settings until "Nastavit" copies them
			// back.
			nastaveniPodpisuBindingSource.DataSource = Settings.Default.PdfPodpis.Clone();
			if (!string.IsNullOrEmpty(Settings.Default.VlastniCertifikatSoubor))
			{
				// A stored file path takes priority over a serial number; the SelectedIndexChanged
				// handler shows that path.
				zdrojCertifikatu.SelectedIndex = 1;
			}
			else if (!string.IsNullOrEmpty(Settings.Default.VlastniCertifikatSerialNumber))
			{
				NactiCertifikat();
			}
		}

		private void FrmMain_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			using (var frm = new FrmOProgramu())
			{
				frm.ShowDialog(this);
			}

			// Cancelling stops the form from entering its default help-cursor mode after the
			// dialog closes.
			e.Cancel = true;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Clears the value for the source not chosen, so only one certificate reference is
			// saved and OnLoad's file-first check stays unambiguous.
			if (zdrojCertifikatu.SelectedIndex == 0)
			{
				Settings.Default.VlastniCertifikatSoubor = null;
			}
			else
			{
				Settings.Default.VlastniCertifikatSerialNumber = null;
			}
			// Cloned again so the saved settings and the still-bound object never share one
			// instance.
			Settings.Default.PdfPodpis = ((NastaveniPodpisu)nastaveniPodpisuBindingSource.Current).Clone();
			Settings.Default.Save();
			Close();
		}

		private void btnStorno_Click(object sender, EventArgs e)
		{
			// Reload drops in-memory changes already written to Settings.Default, such as the
			// certificate serial, file path and the bound zachovatPuvodni value.
			Settings.Default.Reload();
			Close();
		}

		private void btnNacistVychozi_Click(object sender, EventArgs e)
		{
			nastaveniPodpisuBindingSource.DataSource = Program.VytvoritNastaveniPodpisu();
			// Replacing DataSource needs a refresh so the controls show the new object; false
			// means the property list is unchanged.
			nastaveniPodpisuBindingSource.ResetBindings(false);
		}

		private void zdrojCertifikatu_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Cleared first so a serial that no longer resolves leaves the box empty instead of
			// showing the old subject.
			tbCertifikat.EditValue = null;
			if (zdrojCertifikatu.SelectedIndex == 0)
			{
				NactiCertifikat();
			}
			else
			{
				tbCertifikat.EditValue = Settings.Default.VlastniCertifikatSoubor;
			}
		}

		private void btnZmenitCertifikat_Click(object sender, EventArgs e)
		{
			if (zdrojCertifikatu.SelectedIndex == 0)
			{
				// Certifikát z úložiště
				var cert = DotNetCrypto.VybratCertifikatZUloziste();
				if (cert != null)
				{
					Settings.Default.VlastniCertifikatSerialNumber = cert.SerialNumber;
					tbCertifikat.EditValue = cert.Subject;
				}
			}
			else
			{
				// Certifikát ze souboru
				dialogSoubor.ShowDialog();
			}
		}

		/// <summary>
		/// FileOk runs only when a file is confirmed, so cancelling the dialog keeps the previous
		/// path.
		/// </summary>
		private void dialogSoubor_FileOk(object sender, CancelEventArgs e)
		{
			tbCertifikat.EditValue = Settings.Default.VlastniCertifikatSoubor = dialogSoubor.FileName;
		}

		private void NactiCertifikat()
		{
			// A null result, for example no stored serial or no match, leaves the display empty.
			var cert = DotNetCrypto.NacistCertifikatZUloziste(Settings.Default.VlastniCertifikatSerialNumber);
			if (cert != null)
			{
				tbCertifikat.EditValue = cert.Subject;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, the Enabled bindings grey out the appearance fields when Viditelny is
		/// false and the TSA fields when PridatCasoveRazitko is false. Those two checkboxes use
		/// OnPropertyChanged, so dependent controls react on click rather than on focus loss.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label duvodLabel;
			System.Windows.Forms.Label fontPodpisuLabel;
			System.Windows.Forms.Label standardPodepsanehoDokumentuLabel;
			System.Windows.Forms.Label tSAHesloLabel;
			System.Windows.Forms.Label tSALoginLabel;
			System.Windows.Forms.Label tSAUrlAdresaLabel;
			System.Windows.Forms.Label umisteniLabel;
			System.Windows.Forms.Label umisteniPodpisuPolohaLabel;
			System.Windows.Forms.Label umisteniPodpisuStrankaLabel;
			System.Windows.Forms.Label zpusobPodepsaniLabel;
			System.Windows.Forms.Label certifikaceLabel;
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.nastaveniPodpisuBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.acro6LayersCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.duvodTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.fontPodpisuTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.pridatCasoveRazitkoCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.tSAHesloTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.tSALoginTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.tSAUrlAdresaTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.umisteniTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.umisteniPodpisuStrankaSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.viditelnyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.btnStorno = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.btnNacistVychozi = new DevExpress.XtraEditors.SimpleButton();
			this.vyberCertifikace = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.vyberZpusobPodepsani = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.vyberStandardDokumentu = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.vyberUmisteniPodpisuPoloha = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.zachovatPuvodni = new DevExpress.XtraEditors.CheckEdit();
			this.zdrojCertifikatu = new DevExpress.XtraEditors.RadioGroup();
			this.tbCertifikat = new DevExpress.XtraEditors.TextEdit();
			this.btnZmenitCertifikat = new DevExpress.XtraEditors.SimpleButton();
			this.dialogSoubor = new System.Windows.Forms.OpenFileDialog();
			duvodLabel = new System.Windows.Forms.Label();
			fontPodpisuLabel = new System.Windows.Forms.Label();
			standardPodepsanehoDokumentuLabel = new System.Windows.Forms.Label();
			tSAHesloLabel = new System.Windows.Forms.Label();
			tSALoginLabel = new System.Windows.Forms.Label();
			tSAUrlAdresaLabel = new System.Windows.Forms.Label();
			umisteniLabel = new System.Windows.Forms.Label();
			umisteniPodpisuPolohaLabel = new System.Windows.Forms.Label();
			umisteniPodpisuStrankaLabel = new System.Windows.Forms.Label();
			zpusobPodepsaniLabel = new System.Windows.Forms.Label();
			certifikaceLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.nastaveniPodpisuBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.acro6LayersCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.duvodTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontPodpisuTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pridatCasoveRazitkoCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tSAHesloTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tSALoginTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tSAUrlAdresaTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.umisteniTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.umisteniPodpisuStrankaSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viditelnyCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vyberCertifikace.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vyberZpusobPodepsani.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vyberStandardDokumentu.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vyberUmisteniPodpisuPoloha.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zachovatPuvodni.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zdrojCertifikatu.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCertifikat.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// duvodLabel
			// 
			duvodLabel.AutoSize = true;
			duvodLabel.Location = new System.Drawing.Point(9, 77);
			duvodLabel.Name = "duvodLabel";
			duvodLabel.Size = new System.Drawing.Size(82, 13);
			duvodLabel.TabIndex = 5;
			duvodLabel.Text = "Důvod podpisu:";
			// 
			// fontPodpisuLabel
			// 
			fontPodpisuLabel.AutoSize = true;
			fontPodpisuLabel.Location = new System.Drawing.Point(12, 236);
			fontPodpisuLabel.Name = "fontPodpisuLabel";
			fontPodpisuLabel.Size = new System.Drawing.Size(73, 13);
			fontPodpisuLabel.TabIndex = 7;
			fontPodpisuLabel.Text = "Font Podpisu:";
			// 
			// standardPodepsanehoDokumentuLabel
			// 
			standardPodepsanehoDokumentuLabel.AutoSize = true;
			standardPodepsanehoDokumentuLabel.Location = new System.Drawing.Point(9, 129);
			standardPodepsanehoDokumentuLabel.Name = "standardPodepsanehoDokumentuLabel";
			standardPodepsanehoDokumentuLabel.Size = new System.Drawing.Size(122, 13);
			standardPodepsanehoDokumentuLabel.TabIndex = 13;
			standardPodepsanehoDokumentuLabel.Text = "Standard pod. souboru:";
			// 
			// tSAHesloLabel
			// 
			tSAHesloLabel.AutoSize = true;
			tSAHesloLabel.Location = new System.Drawing.Point(284, 186);
			tSAHesloLabel.Name = "tSAHesloLabel";
			tSAHesloLabel.Size = new System.Drawing.Size(59, 13);
			tSAHesloLabel.TabIndex = 15;
			tSAHesloLabel.Text = "TSA Heslo:";
			// 
			// tSALoginLabel
			// 
			tSALoginLabel.AutoSize = true;
			tSALoginLabel.Location = new System.Drawing.Point(284, 212);
			tSALoginLabel.Name = "tSALoginLabel";
			tSALoginLabel.Size = new System.Drawing.Size(58, 13);
			tSALoginLabel.TabIndex = 17;
			tSALoginLabel.Text = "TSA Login:";
			// 
			// tSAUrlAdresaLabel
			// 
			tSAUrlAdresaLabel.AutoSize = true;
			tSAUrlAdresaLabel.Location = new System.Drawing.Point(284, 238);
			tSAUrlAdresaLabel.Name = "tSAUrlAdresaLabel";
			tSAUrlAdresaLabel.Size = new System.Drawing.Size(82, 13);
			tSAUrlAdresaLabel.TabIndex = 19;
			tSAUrlAdresaLabel.Text = "TSA Url adresa:";
			// 
			// umisteniLabel
			// 
			umisteniLabel.AutoSize = true;
			umisteniLabel.Location = new System.Drawing.Point(9, 103);
			umisteniLabel.Name = "umisteniLabel";
			umisteniLabel.Size = new System.Drawing.Size(76, 13);
			umisteniLabel.TabIndex = 21;
			umisteniLabel.Text = "Místo podpisu:";
			// 
			// umisteniPodpisuPolohaLabel
			// 
			umisteniPodpisuPolohaLabel.AutoSize = true;
			umisteniPodpisuPolohaLabel.Location = new System.Drawing.Point(12, 186);
			umisteniPodpisuPolohaLabel.Name = "umisteniPodpisuPolohaLabel";
			umisteniPodpisuPolohaLabel.Size = new System.Drawing.Size(126, 13);
			umisteniPodpisuPolohaLabel.TabIndex = 23;
			umisteniPodpisuPolohaLabel.Text = "Umístění Podpisu Poloha:";
			// 
			// umisteniPodpisuStrankaLabel
			// 
			umisteniPodpisuStrankaLabel.AutoSize = true;
			umisteniPodpisuStrankaLabel.Location = new System.Drawing.Point(12, 210);
			umisteniPodpisuStrankaLabel.Name = "umisteniPodpisuStrankaLabel";
			umisteniPodpisuStrankaLabel.Size = new System.Drawing.Size(131, 13);
			umisteniPodpisuStrankaLabel.TabIndex = 25;
			umisteniPodpisuStrankaLabel.Text = "Umístění Podpisu Stránka:";
			// 
			// zpusobPodepsaniLabel
			// 
			zpusobPodepsaniLabel.AutoSize = true;
			zpusobPodepsaniLabel.Location = new System.Drawing.Point(313, 103);
			zpusobPodepsaniLabel.Name = "zpusobPodepsaniLabel";
			zpusobPodepsaniLabel.Size = new System.Drawing.Size(46, 13);
			zpusobPodepsaniLabel.TabIndex = 29;
			zpusobPodepsaniLabel.Text = "Způsob:";
			// 
			// certifikaceLabel
			// 
			certifikaceLabel.AutoSize = true;
			certifikaceLabel.Location = new System.Drawing.Point(297, 76);
			certifikaceLabel.Name = "certifikaceLabel";
			certifikaceLabel.Size = new System.Drawing.Size(62, 13);
			certifikaceLabel.TabIndex = 30;
			certifikaceLabel.Text = "Certifikace:";
			// 
			// nastaveniPodpisuBindingSource
			// 
			this.nastaveniPodpisuBindingSource.DataSource = typeof(Belvanor.PdfCrypto.NastaveniPodpisu);
			// 
			// acro6LayersCheckEdit
			// 
			this.acro6LayersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "Acro6Layers", true));
			this.acro6LayersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.nastaveniPodpisuBindingSource, "Viditelny", true));
			this.acro6LayersCheckEdit.Location = new System.Drawing.Point(190, 259);
			this.acro6LayersCheckEdit.Name = "acro6LayersCheckEdit";
			this.acro6LayersCheckEdit.Properties.Caption = "Acro6Layers";
			this.acro6LayersCheckEdit.Size = new System.Drawing.Size(74, 18);
			this.acro6LayersCheckEdit.TabIndex = 13;
			// 
			// duvodTextEdit
			// 
			this.duvodTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "Duvod", true));
			this.duvodTextEdit.Location = new System.Drawing.Point(97, 74);
			this.duvodTextEdit.Name = "duvodTextEdit";
			this.duvodTextEdit.Size = new System.Drawing.Size(172, 20);
			this.duvodTextEdit.TabIndex = 3;
			// 
			// fontPodpisuTextEdit
			// 
			this.fontPodpisuTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "FontPodpisu", true));
			this.fontPodpisuTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.nastaveniPodpisuBindingSource, "Viditelny", true));
			this.fontPodpisuTextEdit.Location = new System.Drawing.Point(91, 233);
			this.fontPodpisuTextEdit.Name = "fontPodpisuTextEdit";
			this.fontPodpisuTextEdit.Size = new System.Drawing.Size(178, 20);
			this.fontPodpisuTextEdit.TabIndex = 12;
			// 
			// pridatCasoveRazitkoCheckEdit
			// 
			this.pridatCasoveRazitkoCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "PridatCasoveRazitko", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.pridatCasoveRazitkoCheckEdit.Location = new System.Drawing.Point(280, 159);
			this.pridatCasoveRazitkoCheckEdit.Name = "pridatCasoveRazitkoCheckEdit";
			this.pridatCasoveRazitkoCheckEdit.Properties.Caption = "přidat časové razítko";
			this.pridatCasoveRazitkoCheckEdit.Size = new System.Drawing.Size(121, 18);
			this.pridatCasoveRazitkoCheckEdit.TabIndex = 14;
			// 
			// tSAHesloTextEdit
			// 
			this.tSAHesloTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "TSAHeslo", true));
			this.tSAHesloTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.nastaveniPodpisuBindingSource, "PridatCasoveRazitko", true));
			this.tSAHesloTextEdit.Location = new System.Drawing.Point(365, 183);
			this.tSAHesloTextEdit.Name = "tSAHesloTextEdit";
			this.tSAHesloTextEdit.Size = new System.Drawing.Size(177, 20);
			this.tSAHesloTextEdit.TabIndex = 15;
			// 
			// tSALoginTextEdit
			// 
			this.tSALoginTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "TSALogin", true));
			this.tSALoginTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.nastaveniPodpisuBindingSource, "PridatCasoveRazitko", true));
			this.tSALoginTextEdit.Location = new System.Drawing.Point(365, 209);
			this.tSALoginTextEdit.Name = "tSALoginTextEdit";
			this.tSALoginTextEdit.Size = new System.Drawing.Size(177, 20);
			this.tSALoginTextEdit.TabIndex = 16;
			// 
			// tSAUrlAdresaTextEdit
			// 
			this.tSAUrlAdresaTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "TSAUrlAdresa", true));
			this.tSAUrlAdresaTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.nastaveniPodpisuBindingSource, "PridatCasoveRazitko", true));
			this.tSAUrlAdresaTextEdit.Location = new System.Drawing.Point(365, 235);
			this.tSAUrlAdresaTextEdit.Name = "tSAUrlAdresaTextEdit";
			this.tSAUrlAdresaTextEdit.Size = new System.Drawing.Size(177, 20);
			this.tSAUrlAdresaTextEdit.TabIndex = 17;
			// 
			// umisteniTextEdit
			// 
			this.umisteniTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "Umisteni", true));
			this.umisteniTextEdit.Location = new System.Drawing.Point(97, 100);
			this.umisteniTextEdit.Name = "umisteniTextEdit";
			this.umisteniTextEdit.Size = new System.Drawing.Size(172, 20);
			this.umisteniTextEdit.TabIndex = 4;
			// 
			// umisteniPodpisuStrankaSpinEdit
			// 
			this.umisteniPodpisuStrankaSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "UmisteniPodpisuStranka", true));
			this.umisteniPodpisuStrankaSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.nastaveniPodpisuBindingSource, "Viditelny", true));
			this.umisteniPodpisuStrankaSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.umisteniPodpisuStrankaSpinEdit.Location = new System.Drawing.Point(208, 207);
			this.umisteniPodpisuStrankaSpinEdit.Name = "umisteniPodpisuStrankaSpinEdit";
			this.umisteniPodpisuStrankaSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
			this.umisteniPodpisuStrankaSpinEdit.Properties.Mask.EditMask = "\\d{0,9}";
			this.umisteniPodpisuStrankaSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.umisteniPodpisuStrankaSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.umisteniPodpisuStrankaSpinEdit.Size = new System.Drawing.Size(61, 20);
			this.umisteniPodpisuStrankaSpinEdit.TabIndex = 11;
			// 
			// viditelnyCheckEdit
			// 
			this.viditelnyCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "Viditelny", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.viditelnyCheckEdit.Location = new System.Drawing.Point(10, 159);
			this.viditelnyCheckEdit.Name = "viditelnyCheckEdit";
			this.viditelnyCheckEdit.Properties.Caption = "viditelný podpis";
			this.viditelnyCheckEdit.Size = new System.Drawing.Size(121, 18);
			this.viditelnyCheckEdit.TabIndex = 9;
			// 
			// btnStorno
			// 
			this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnStorno.Location = new System.Drawing.Point(459, 281);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(75, 23);
			this.btnStorno.TabIndex = 20;
			this.btnStorno.Text = "Zavřít";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(378, 281);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 19;
			this.btnOk.Text = "Nastavit";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnNacistVychozi
			// 
			this.btnNacistVychozi.Location = new System.Drawing.Point(24, 281);
			this.btnNacistVychozi.Name = "btnNacistVychozi";
			this.btnNacistVychozi.Size = new System.Drawing.Size(150, 23);
			this.btnNacistVychozi.TabIndex = 18;
			this.btnNacistVychozi.Text = "Načíst výchozí nastavení";
			this.btnNacistVychozi.Click += new System.EventHandler(this.btnNacistVychozi_Click);
			// 
			// vyberCertifikace
			// 
			this.vyberCertifikace.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "Certifikace", true));
			this.vyberCertifikace.Location = new System.Drawing.Point(365, 74);
			this.vyberCertifikace.Name = "vyberCertifikace";
			this.vyberCertifikace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vyberCertifikace.Size = new System.Drawing.Size(177, 20);
			this.vyberCertifikace.TabIndex = 6;
			// 
			// vyberZpusobPodepsani
			// 
			this.vyberZpusobPodepsani.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "ZpusobPodepsani", true));
			this.vyberZpusobPodepsani.Location = new System.Drawing.Point(365, 100);
			this.vyberZpusobPodepsani.Name = "vyberZpusobPodepsani";
			this.vyberZpusobPodepsani.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vyberZpusobPodepsani.Size = new System.Drawing.Size(177, 20);
			this.vyberZpusobPodepsani.TabIndex = 7;
			// 
			// vyberStandardDokumentu
			// 
			this.vyberStandardDokumentu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "StandardPodepsanehoDokumentu", true));
			this.vyberStandardDokumentu.Location = new System.Drawing.Point(144, 126);
			this.vyberStandardDokumentu.Name = "vyberStandardDokumentu";
			this.vyberStandardDokumentu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vyberStandardDokumentu.Size = new System.Drawing.Size(125, 20);
			this.vyberStandardDokumentu.TabIndex = 5;
			// 
			// vyberUmisteniPodpisuPoloha
			// 
			this.vyberUmisteniPodpisuPoloha.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.nastaveniPodpisuBindingSource, "UmisteniPodpisuPoloha", true));
			this.vyberUmisteniPodpisuPoloha.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.nastaveniPodpisuBindingSource, "Viditelny", true));
			this.vyberUmisteniPodpisuPoloha.Location = new System.Drawing.Point(144, 183);
			this.vyberUmisteniPodpisuPoloha.Name = "vyberUmisteniPodpisuPoloha";
			this.vyberUmisteniPodpisuPoloha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vyberUmisteniPodpisuPoloha.Size = new System.Drawing.Size(125, 20);
			this.vyberUmisteniPodpisuPoloha.TabIndex = 10;
			// 
			// zachovatPuvodni
			// 
			this.zachovatPuvodni.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Belvanor.PodepsatPdf.Properties.Settings.Default, "ZachovatPuvodniNepodepsaneDokumenty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.zachovatPuvodni.EditValue = Belvanor.PodepsatPdf.Properties.Settings.Default.ZachovatPuvodniNepodepsaneDokumenty;
			this.zachovatPuvodni.Location = new System.Drawing.Point(298, 126);
			this.zachovatPuvodni.Name = "zachovatPuvodni";
			this.zachovatPuvodni.Properties.Caption = "zachovat původní nepodepsané dokumenty";
			this.zachovatPuvodni.Size = new System.Drawing.Size(231, 18);
			this.zachovatPuvodni.TabIndex = 8;
			// 
			// zdrojCertifikatu
			// 
			this.zdrojCertifikatu.Location = new System.Drawing.Point(12, 12);
			this.zdrojCertifikatu.Name = "zdrojCertifikatu";
			this.zdrojCertifikatu.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "podepsat certifikátem z úložiště"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "podepsat certifikátem ze souboru")});
			this.zdrojCertifikatu.Size = new System.Drawing.Size(530, 27);
			this.zdrojCertifikatu.TabIndex = 0;
			this.zdrojCertifikatu.SelectedIndexChanged += new System.EventHandler(this.zdrojCertifikatu_SelectedIndexChanged);
			// 
			// tbCertifikat
			// 
			this.tbCertifikat.Location = new System.Drawing.Point(12, 45);
			this.tbCertifikat.Name = "tbCertifikat";
			this.tbCertifikat.Properties.ReadOnly = true;
			this.tbCertifikat.Size = new System.Drawing.Size(449, 20);
			this.tbCertifikat.TabIndex = 1;
			// 
			// btnZmenitCertifikat
			// 
			this.btnZmenitCertifikat.Location = new System.Drawing.Point(467, 43);
			this.btnZmenitCertifikat.Name = "btnZmenitCertifikat";
			this.btnZmenitCertifikat.Size = new System.Drawing.Size(75, 23);
			this.btnZmenitCertifikat.TabIndex = 2;
			this.btnZmenitCertifikat.Text = "změnit";
			this.btnZmenitCertifikat.Click += new System.EventHandler(this.btnZmenitCertifikat_Click);
			// 
			// dialogSoubor
			// 
			this.dialogSoubor.Filter = "Soubory certifikátů (*.pfx)|*.pfx";
			this.dialogSoubor.FileOk += new System.ComponentModel.CancelEventHandler(this.dialogSoubor_FileOk);
			// 
			// FrmMain
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnStorno;
			this.ClientSize = new System.Drawing.Size(553, 313);
			this.Controls.Add(this.btnZmenitCertifikat);
			this.Controls.Add(this.tbCertifikat);
			this.Controls.Add(this.zdrojCertifikatu);
			this.Controls.Add(this.zachovatPuvodni);
			this.Controls.Add(this.vyberUmisteniPodpisuPoloha);
			this.Controls.Add(this.vyberStandardDokumentu);
			this.Controls.Add(this.vyberZpusobPodepsani);
			this.Controls.Add(this.vyberCertifikace);
			this.Controls.Add(this.btnNacistVychozi);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(certifikaceLabel);
			this.Controls.Add(this.acro6LayersCheckEdit);
			this.Controls.Add(duvodLabel);
			this.Controls.Add(this.duvodTextEdit);
			this.Controls.Add(fontPodpisuLabel);
			this.Controls.Add(this.fontPodpisuTextEdit);
			this.Controls.Add(this.pridatCasoveRazitkoCheckEdit);
			this.Controls.Add(standardPodepsanehoDokumentuLabel);
			this.Controls.Add(tSAHesloLabel);
			this.Controls.Add(this.tSAHesloTextEdit);
			this.Controls.Add(tSALoginLabel);
			this.Controls.Add(this.tSALoginTextEdit);
			this.Controls.Add(this.tSAUrlAdresaTextEdit);
			this.Controls.Add(umisteniLabel);
			this.Controls.Add(this.umisteniTextEdit);
			this.Controls.Add(umisteniPodpisuPolohaLabel);
			this.Controls.Add(umisteniPodpisuStrankaLabel);
			this.Controls.Add(this.umisteniPodpisuStrankaSpinEdit);
			this.Controls.Add(this.viditelnyCheckEdit);
			this.Controls.Add(zpusobPodepsaniLabel);
			this.Controls.Add(tSAUrlAdresaLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "podepsatPdf";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FrmMain_HelpButtonClicked);
			((System.ComponentModel.ISupportInitialize)(this.nastaveniPodpisuBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.acro6LayersCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.duvodTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontPodpisuTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pridatCasoveRazitkoCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tSAHesloTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tSALoginTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tSAUrlAdresaTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.umisteniTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.umisteniPodpisuStrankaSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viditelnyCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vyberCertifikace.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vyberZpusobPodepsani.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vyberStandardDokumentu.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vyberUmisteniPodpisuPoloha.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zachovatPuvodni.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zdrojCertifikatu.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCertifikat.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.BindingSource nastaveniPodpisuBindingSource;
		private DevExpress.XtraEditors.CheckEdit acro6LayersCheckEdit;
		private DevExpress.XtraEditors.TextEdit duvodTextEdit;
		private DevExpress.XtraEditors.TextEdit fontPodpisuTextEdit;
		private DevExpress.XtraEditors.CheckEdit pridatCasoveRazitkoCheckEdit;
		private DevExpress.XtraEditors.TextEdit tSAHesloTextEdit;
		private DevExpress.XtraEditors.TextEdit tSALoginTextEdit;
		private DevExpress.XtraEditors.TextEdit tSAUrlAdresaTextEdit;
		private DevExpress.XtraEditors.TextEdit umisteniTextEdit;
		private DevExpress.XtraEditors.SpinEdit umisteniPodpisuStrankaSpinEdit;
		private DevExpress.XtraEditors.CheckEdit viditelnyCheckEdit;
		private DevExpress.XtraEditors.SimpleButton btnStorno;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnNacistVychozi;
		private DevExpress.XtraEditors.ImageComboBoxEdit vyberCertifikace;
		private DevExpress.XtraEditors.ImageComboBoxEdit vyberZpusobPodepsani;
		private DevExpress.XtraEditors.ImageComboBoxEdit vyberStandardDokumentu;
		private DevExpress.XtraEditors.ImageComboBoxEdit vyberUmisteniPodpisuPoloha;
		private DevExpress.XtraEditors.CheckEdit zachovatPuvodni;
		/// <summary>
		/// Item 0 means a certificate from the store, found by serial number; item 1 means a .pfx
		/// file path.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup zdrojCertifikatu;
		private DevExpress.XtraEditors.TextEdit tbCertifikat;
		private DevExpress.XtraEditors.SimpleButton btnZmenitCertifikat;
		private System.Windows.Forms.OpenFileDialog dialogSoubor;
	}
}
