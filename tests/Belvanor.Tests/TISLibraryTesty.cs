/*
 * Checks the shared library: the static error and message events of EngineAplikace, the report
 * texts built by ChybaAplikace and PrevodChybNaText, the error window FrmChyba, and the look and
 * feel handled by FrmSkins, FrmSpravaAplikace and the DevEx helpers. Classes that touch global
 * state (static event subscriptions, Settings.Default, UserLookAndFeel.Default,
 * Application.VisualStyleState) set a known start in the constructor and restore it in Dispose.
 * Forms are driven through the Ovladani helpers: private fields and handlers by reflection,
 * PerformClick, and Idle handlers for modal dialogs.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Belvanor.TISNet.TISLibrary;
using Belvanor.TISNet.TISLibrary.Aplikace;
using Belvanor.TISNet.TISLibrary.Aplikace.SpravaAplikace;
using Belvanor.TISNet.TISLibrary.Obecne;
using Belvanor.TISNet.TISLibrary.Pomucky;
using Belvanor.TISNet.TISLibrary.Properties;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Xunit;
using static Belvanor.Tests.Ovladani;

namespace Belvanor.Tests
{
    /// <summary>
    /// Subscribes to the static events for the lifetime of one test and records the last error and
    /// message received.
    /// </summary>
    public class EngineAplikaceTesty : IDisposable
    {
        Exception chyba;
        string zprava;
        /// <summary>
        /// The handlers are kept in fields because removing them from the static events needs the
        /// same delegate instances; a fresh lambda in Dispose would not match and the old handler
        /// would stay subscribed.
        /// </summary>
        readonly EngineAplikace.OnZobrazChybu naChybu;
        readonly EngineAplikace.OnZobrazZpravu naZpravu;

        public EngineAplikaceTesty()
        {
            naChybu = c => chyba = c;
            naZpravu = z => zprava = z;
            EngineAplikace.ZobrazChybu += naChybu;
            EngineAplikace.ZobrazZpravu += naZpravu;
        }

        public void Dispose()
        {
            EngineAplikace.ZobrazChybu -= naChybu;
            EngineAplikace.ZobrazZpravu -= naZpravu;
        }

        [Fact]
        public void ChybyDostaneOdberatel()
        {
            var vyjimka = new InvalidOperationException("x");
            // An exception is passed on as the very same instance.
            EngineAplikace.Chyba(vyjimka);
            Assert.Same(vyjimka, chyba);

            // A plain text arrives wrapped in an ApplicationException with that text as its
            // message.
            EngineAplikace.Chyba("hláška");
            Assert.IsType<ApplicationException>(chyba);
            Assert.Equal("hláška", chyba.Message);
        }

        [Fact]
        public void ZpravyZeZdrojuDostaneOdberatel()
        {
            EngineAplikace.ZpravaNeimplementovano();
            // Copied before the second call overwrites zprava; the two texts must both be
            // non-empty and differ.
            string neimplementovano = zprava;
            EngineAplikace.ZpravaNedostupne();

            Assert.False(string.IsNullOrEmpty(neimplementovano));
            Assert.False(string.IsNullOrEmpty(zprava));
            Assert.NotEqual(neimplementovano, zprava);
        }
    }

    public class ChybaAplikaceTesty
    {
        static readonly string NL = Environment.NewLine;

        [Fact]
        public void DlouhaAKratkaZprava()
        {
            // Guid.Empty and a fixed time make the report predictable: the full report has the
            // product in its header, the time as 2020-01-02T03:04:05 followed by a space and the
            // Guid, and the inner message on the next line behind '>> '.
            var chyba = new ChybaAplikace(new ApplicationException("Vnější", new InvalidOperationException("Vnitřní")),
                Guid.Empty, new DateTime(2020, 1, 2, 3, 4, 5));

            string dlouha = chyba.VytvorZpravu("Produkt");
            Assert.Contains("Zpráva o chybě - Produkt", dlouha);
            Assert.Contains("2020-01-02T03:04:05 " + Guid.Empty, dlouha);
            Assert.Contains("Vnější" + NL + ">> Vnitřní", dlouha);
            Assert.Contains(chyba.ChybaText, dlouha);

            // The short form leaves out the product and the inner message, starts with the time
            // and ends with ChybaText.
            string kratka = chyba.VytvorKratkouZpravu("Produkt");
            Assert.DoesNotContain("Produkt", kratka);
            Assert.DoesNotContain(">> Vnitřní", kratka);
            Assert.StartsWith("2020-01-02T03:04:05", kratka);
            Assert.EndsWith(chyba.ChybaText, kratka);
        }

        [Fact]
        public void VnoreneChybyAPrazdnyZaznam()
        {
            // With the chain A, B, C, ChybaZprava joins every message, each inner one on its own
            // line behind '>> '; ChybaVnitrniZprava is only the first inner message B, while
            // ChybaVnitrniText still includes C.
            var chyba = new ChybaAplikace(new Exception("A", new Exception("B", new Exception("C"))));
            Assert.Equal("A" + NL + ">> B" + NL + ">> C", chyba.ChybaZprava);
            Assert.Equal("B", chyba.ChybaVnitrniZprava);
            Assert.Contains("C", chyba.ChybaVnitrniText);

            // With no exception the message properties are null, yet VytvorZpravu still builds a
            // report with its fixed detail label.
            var prazdna = new ChybaAplikace();
            Assert.Null(prazdna.ChybaZprava);
            Assert.Null(prazdna.ChybaVnitrniText);
            Assert.Contains("Podrobný výpis chyby", prazdna.VytvorZpravu("Produkt"));
        }
    }

    public class PrevodChybNaTextTesty
    {
        [Fact]
        public void ZpravaSVnitrniVyjimkou()
        {
            // A single exception gives just its message; with an inner one the text starts with A
            // and has B after at least one more character.
            Assert.Equal("A", PrevodChybNaText.PrevestChybyNaTextZpravy(new Exception("A")));
            Assert.Matches("^A.+B", PrevodChybNaText.PrevestChybyNaTextZpravy(new Exception("A", new Exception("B"))));
        }

        [Fact]
        public void CelyTextOddeluVnitrniVyjimky()
        {
            // The full text separates the inner exception by a blank line and '---> ', and has no
            // SQL section for an exception that is not a SqlException.
            string text = PrevodChybNaText.PrevestChybyNaText(new Exception("A", new Exception("B")));
            Assert.Contains(Environment.NewLine + Environment.NewLine + "---> ", text);
            Assert.DoesNotContain("Chyba SQL serveru", text);
        }

        [Fact]
        public void SqlChybaSPodrobnostmi()
        {
            SqlException sql = VytvoritSqlChybu();

            // For a SqlException the full text has an SQL section with server, procedure, line
            // number, number 50001 and state 1, and every SqlError's own text on a new line
            // indented by four spaces.
            string text = PrevodChybNaText.PrevestChybyNaTextCele(sql);
            Assert.Contains("Chyba SQL serveru:", text);
            Assert.Contains("Server: server1, Procedure: procedura, LineNumber: 12,", text);
            Assert.Contains("Number: 50001, State: 1,", text);
            foreach (SqlError hlaska in sql.Errors)
                Assert.Contains(Environment.NewLine + "    " + hlaska, text);

            // ChybaSqlText is filled only when the exception itself is the SqlException; when it
            // is wrapped, the SQL text appears in ChybaVnitrniSqlText.
            Assert.Equal(PrevodChybNaText.PrevestSqlChybuNaText(sql), new ChybaAplikace(sql).ChybaSqlText);
            var obalena = new ChybaAplikace(new Exception("obal", sql));
            Assert.Null(obalena.ChybaSqlText);
            Assert.NotNull(obalena.ChybaVnitrniSqlText);
        }

        /// <summary>SqlException nemá veřejný konstruktor, vytvoří se jako v SqlClient.</summary>
        static SqlException VytvoritSqlChybu()
        {
            // Builds the exception from non-public members of System.Data.SqlClient: the hidden
            // parameterless collection constructor, the first SqlError constructor with eight
            // parameters, the internal Add, and the static CreateException taking the collection
            // and a server version string.
            const BindingFlags neverejne = BindingFlags.NonPublic | BindingFlags.Instance;
            var kolekce = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
            ConstructorInfo chyba = typeof(SqlError).GetConstructors(neverejne).First(c => c.GetParameters().Length == 8);
            for (int i = 1; i <= 2; i++)
                typeof(SqlErrorCollection).GetMethod("Add", neverejne).Invoke(kolekce, new[]
                    { chyba.Invoke(new object[] { 50000 + i, (byte)1, (byte)16, "server1", "Chyba " + i, "procedura", 12, null }) });
            return (SqlException)typeof(SqlException).GetMethod("CreateException", BindingFlags.NonPublic | BindingFlags.Static,
                null, new[] { typeof(SqlErrorCollection), typeof(string) }, null).Invoke(null, new object[] { kolekce, "11.0" });
        }
    }

    public class FrmChybaTesty
    {
        [Fact]
        public void PodrobnostiSeZobraziASkryji()
        {
            // The window starts with details hidden: the memo lies below the client area. Showing
            // details swaps the two buttons, grows the window past the memo and moves it 150
            // pixels up; hiding restores the recorded height and top exactly.
            using (var frm = Zobrazit(new FrmChyba(new ChybaAplikace(new Exception("A")))))
            {
                var zobrazit = Pole<SimpleButton>(frm, "btnPodrobnostiZobrazit");
                var skryt = Pole<SimpleButton>(frm, "btnPodrobnostiSkryt");
                var vypis = Pole<MemoEdit>(frm, "chybaTextTextEdit");
                // Recorded before any click so hiding can be compared with the starting layout.
                int vyska = frm.ClientSize.Height, nahore = frm.Top;
                Assert.True(vypis.Top >= vyska);

                zobrazit.PerformClick();
                Assert.True(skryt.Visible);
                Assert.False(zobrazit.Visible);
                Assert.True(frm.ClientSize.Height > vypis.Top);
                Assert.Equal(nahore - 150, frm.Top);

                skryt.PerformClick();
                Assert.True(zobrazit.Visible);
                Assert.Equal(vyska, frm.ClientSize.Height);
                Assert.Equal(nahore, frm.Top);
            }
        }

        [Fact]
        public void ZpravaDoSouboruADoSchranky()
        {
            var chyba = new ChybaAplikace(new Exception("Chyba k uložení"));
            // GetTempFileName creates an empty file; the FileOk handler, called directly with the
            // dialog as sender, writes the full report into it, and the copy button puts the same
            // text on the clipboard.
            string soubor = Path.GetTempFileName();
            using (var frm = Zobrazit(new FrmChyba(chyba)))
            {
                var dialog = Pole<SaveFileDialog>(frm, "saveFileDialog");
                dialog.FileName = soubor;
                Volat(frm, "saveFileDialog_FileOk", dialog, new CancelEventArgs());
                string text = File.ReadAllText(soubor);
                Assert.Contains("Zpráva o chybě - ", text);
                Assert.Contains(chyba.ChybaText, text);

                Pole<SimpleButton>(frm, "btnDoSchranky").PerformClick();
                Assert.Equal(text, Clipboard.GetText());
            }
            File.Delete(soubor);
        }

        [Fact]
        public void UdajeChybyJenKeCteni()
        {
            var chyba = new ChybaAplikace(new Exception("A"));
            using (var frm = Zobrazit(new FrmChyba(chyba)))
            {
                // Five editors: user name, machine name, message, full text and time. The time is
                // read from the editor's inner control as dd.MM.yyyy HH:mm:ss. All start
                // read-only; PouzeKeCteni = false makes them editable and leaves btnZavrit
                // enabled.
                var editory = new[] { "userNameTextEdit", "machineNameTextEdit", "chybaZpravaTextEdit", "chybaTextTextEdit", "casTimeEdit" }
                    .Select(n => Pole<BaseEdit>(frm, n)).ToArray();
                Assert.Equal(Environment.UserName, editory[0].EditValue);
                Assert.Equal(chyba.Cas.ToString("dd.MM.yyyy HH:mm:ss"), editory[4].Controls[0].Text);
                Assert.All(editory, e => Assert.True(e.Properties.ReadOnly));

                frm.PouzeKeCteni = false;
                Assert.All(editory, e => Assert.False(e.Properties.ReadOnly));
                Assert.True(Pole<SimpleButton>(frm, "btnZavrit").Enabled);
            }
        }
    }

    public class VzhledTesty : IDisposable
    {
        /// <summary>
        /// Resets settings and applies the Blue skin as a known start; Dispose resets again and
        /// reruns InicializaceAplikace so the look and feel from default settings applies to later
        /// tests.
        /// </summary>
        public VzhledTesty()
        {
            Settings.Default.Reset();
            UserLookAndFeel.Default.SetStyle(LookAndFeelStyle.Skin, false, true, "Blue");
        }

        public void Dispose()
        {
            Settings.Default.Reset();
            EngineAplikace.InicializaceAplikace();
        }

        /// <summary>
        /// Registered before FrmSkins opens as a dialog: picking a skin in the list applies it at
        /// once, which is checked before the named button is pressed.
        /// </summary>
        static void Vybrat(string tlacitko, string skin)
        {
            PriOtevreni<FrmSkins>(frm =>
            {
                Pole<ListBoxControl>(frm, "listSkins").SelectedItem = skin;
                Assert.Equal(skin, UserLookAndFeel.Default.SkinName);
                Pole<SimpleButton>(frm, tlacitko).PerformClick();
            });
        }

        [Fact]
        public void StornoVraciPredchoziVzhledOkPonechaVolbu()
        {
            using (var frm = new FrmSkins())
            {
                // Storno ends the dialog with Abort and restores the Blue skin set by the
                // constructor; OK ends with OK and keeps Black.
                Vybrat("btnStorno", "Black");
                Assert.Equal(DialogResult.Abort, frm.ShowDialog());
                Assert.Equal("Blue", UserLookAndFeel.Default.SkinName);
            }
            using (var frm = new FrmSkins())
            {
                Vybrat("btnOk", "Black");
                Assert.Equal(DialogResult.OK, frm.ShowDialog());
                Assert.Equal("Black", UserLookAndFeel.Default.SkinName);
            }
        }

        [Fact]
        public void StylAWindowsTemaZakazujiSkiny()
        {
            using (var frm = Zobrazit(new FrmSkins()))
            {
                var styly = Pole<RadioGroup>(frm, "rbStyle");
                var skiny = Pole<ListBoxControl>(frm, "listSkins");
                // Style index 4 is the current skin style with the list enabled; index 3 switches
                // to Office2003 and disables the list; the Windows theme checkbox turns on the XP
                // theme and disables the style choice.
                Assert.Equal(4, styly.SelectedIndex);
                Assert.True(skiny.Enabled);

                styly.SelectedIndex = 3;
                Assert.Equal(LookAndFeelStyle.Office2003, UserLookAndFeel.Default.Style);
                Assert.False(skiny.Enabled);

                Pole<CheckEdit>(frm, "cbWindowsTheme").Checked = true;
                Assert.True(UserLookAndFeel.Default.UseWindowsXPTheme);
                Assert.False(styly.Enabled);
            }
        }

        [Fact]
        public void UlozenyVzhledAPismoNacteInicializace()
        {
            using (var frm = Zobrazit(new FrmSpravaAplikace()))
            {
                // FrmSpravaAplikace opens FrmSkins from btnVzhledAplikace; choosing Silver with OK
                // sets VzhledZmenen.
                Vybrat("btnOk", "Silver");
                Pole<SimpleButton>(frm, "btnVzhledAplikace").PerformClick();
                Assert.True(frm.VzhledZmenen);
            }
            // Písmo ukládá btnFontAplikace_Click stejně, pak aplikaci restartuje.
            Settings.Default.FontNazev = "DejaVu Sans";
            Settings.Default.FontVelikost = 11f;
            Settings.Default.Save();
            // Flat with the XP theme and enabled visual styles scramble the current state, so the
            // asserts pass only if InicializaceAplikace applies what the settings hold: Silver
            // skin, no XP theme, visual styles off, and font size 11 on a new window.
            UserLookAndFeel.Default.SetStyle(LookAndFeelStyle.Flat, true, true, "Blue");

            Application.VisualStyleState = VisualStyleState.ClientAndNonClientAreasEnabled;

            Settings.Default.Reload();
            EngineAplikace.InicializaceAplikace();

            Assert.Equal(LookAndFeelStyle.Skin, UserLookAndFeel.Default.Style);
            Assert.Equal("Silver", UserLookAndFeel.Default.SkinName);
            Assert.False(UserLookAndFeel.Default.UseWindowsXPTheme);
            Assert.Equal(VisualStyleState.NoneEnabled, Application.VisualStyleState);
            using (var frm = new FrmSpravaAplikace())
                Assert.Equal(11f, frm.Font.Size);
        }

        [Fact]
        public void VisualniStylyJenProWindowsAOffice()
        {
            // Visual styles are enabled for Office2003 and turned off for Flat.
            UserLookAndFeel.Default.SetStyle(LookAndFeelStyle.Office2003, false, true, "Blue");
            DevEx.NastavitVisualniStyly();
            Assert.Equal(VisualStyleState.ClientAndNonClientAreasEnabled, Application.VisualStyleState);

            UserLookAndFeel.Default.SetStyle(LookAndFeelStyle.Flat, false, true, "Blue");
            DevEx.NastavitVisualniStyly();
            Assert.Equal(VisualStyleState.NoneEnabled, Application.VisualStyleState);
        }

        [Fact]
        public void StylEditacnichKontrolPodleSkinu()
        {
            var panel = new Panel();
            var text = new TextEdit();
            var zaskrtavaci = new CheckEdit();
            var vnoreny = new Panel();
            // The TextEdit sits in a nested panel, so the styling must walk child controls
            // recursively. Under a skin the read-only text colour is the skin's ControlText and
            // the background its ReadOnly colour lightened by ControlPaint.LightLight; the
            // CheckEdit is left untouched. Without a skin the system colours are used.
            vnoreny.Controls.Add(text);
            panel.Controls.AddRange(new Control[] { vnoreny, zaskrtavaci });

            UserLookAndFeel.Default.SetSkinStyle("Black");
            DevEx.NastavitStylEditacniKontroly(panel);
            Skin skin = SkinManager.Default.Skins["Black"].CommonSkin;
            Assert.Equal(skin.Colors[CommonColors.ControlText], text.Properties.AppearanceReadOnly.ForeColor);
            Assert.Equal(ControlPaint.LightLight(skin.Colors[CommonColors.ReadOnly]), text.Properties.AppearanceReadOnly.BackColor);
            Assert.Equal(Color.Empty, zaskrtavaci.Properties.AppearanceReadOnly.ForeColor);

            UserLookAndFeel.Default.SetStyle(LookAndFeelStyle.Flat, false, true, "Black");
            DevEx.NastavitStylEditacniKontroly(panel);
            Assert.Equal(SystemColors.ControlText, text.Properties.AppearanceReadOnly.ForeColor);
            Assert.Equal(SystemColors.ControlLightLight, text.Properties.AppearanceReadOnly.BackColor);
        }

        [Fact]
        public void VzhledSeznamuPodleStylu()
        {
            var seznam = new DataGridView();
            UserLookAndFeel vzhled = UserLookAndFeel.Default;

            // One grid is restyled in turn: Flat with the XP theme gives single borders, UltraFlat
            // no outer border with a single header border and ControlDark lines, Style3D 3D
            // borders with raised cells, and the Black skin takes the cell background from its
            // Window colour and the grid colour from its text border.
            vzhled.SetStyle(LookAndFeelStyle.Flat, true, true, "Blue");
            DevEx.NastavitVzhledSeznamu(seznam, vzhled);
            Assert.Equal(BorderStyle.FixedSingle, seznam.BorderStyle);
            Assert.Equal(DataGridViewCellBorderStyle.Single, seznam.CellBorderStyle);

            vzhled.SetStyle(LookAndFeelStyle.UltraFlat, false, true, "Blue");
            DevEx.NastavitVzhledSeznamu(seznam, vzhled);
            Assert.Equal(BorderStyle.None, seznam.BorderStyle);
            Assert.Equal(DataGridViewHeaderBorderStyle.Single, seznam.ColumnHeadersBorderStyle);
            Assert.Equal(SystemColors.ControlDark, seznam.GridColor);

            vzhled.SetStyle(LookAndFeelStyle.Style3D, false, true, "Blue");
            DevEx.NastavitVzhledSeznamu(seznam, vzhled);
            Assert.Equal(BorderStyle.Fixed3D, seznam.BorderStyle);
            Assert.Equal(DataGridViewCellBorderStyle.Raised, seznam.CellBorderStyle);

            vzhled.SetSkinStyle("Black");
            DevEx.NastavitVzhledSeznamu(seznam, vzhled);
            Skin skin = SkinManager.Default.Skins["Black"].CommonSkin;
            Assert.Equal(skin.Colors[CommonColors.Window], seznam.DefaultCellStyle.BackColor);
            Assert.Equal(skin[CommonSkins.SkinTextBorder].Border.All, seznam.GridColor);

            // Skin bez barvy okraje textu: mřížka má barvu textu buněk.
            vzhled.SetSkinStyle("Silver");
            DevEx.NastavitVzhledSeznamu(seznam, vzhled);
            Assert.Equal(seznam.DefaultCellStyle.ForeColor, seznam.GridColor);
        }

        [Fact]
        public void ReadOnlyAEditableProchazejiPotomky()
        {
            var panel = new Panel();
            var text = new TextEdit();
            var vnoreny = new Panel();
            var zaskrtavaci = new CheckEdit();
            var tlacitko = new SimpleButton();
            // The CheckEdit lies in a nested panel, so each helper must walk descendants.
            // NastavitReadOnly makes editors read-only and disables other controls such as the
            // panel and the button; NastavitEditable reverses both. The EditacniKontroly variants
            // change only the editors' ReadOnly and leave Enabled alone.
            vnoreny.Controls.Add(zaskrtavaci);
            panel.Controls.AddRange(new Control[] { text, vnoreny, tlacitko });

            DevEx.NastavitReadOnly(panel);
            Assert.True(text.Properties.ReadOnly && zaskrtavaci.Properties.ReadOnly);
            Assert.False(vnoreny.Enabled || tlacitko.Enabled);

            DevEx.NastavitEditable(panel);
            Assert.False(text.Properties.ReadOnly || zaskrtavaci.Properties.ReadOnly);
            Assert.True(vnoreny.Enabled && tlacitko.Enabled);

            DevEx.NastavitReadOnlyEditacniKontroly(panel);
            Assert.True(text.Properties.ReadOnly && zaskrtavaci.Properties.ReadOnly);
            Assert.True(vnoreny.Enabled && tlacitko.Enabled);

            DevEx.NastavitEditableEditacniKontroly(panel);
            Assert.False(text.Properties.ReadOnly || zaskrtavaci.Properties.ReadOnly);
        }
    }
}
