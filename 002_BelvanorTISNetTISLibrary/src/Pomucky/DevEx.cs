using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;
using System.Reflection;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using DevExpress.Skins;

namespace Belvanor.TISNet.TISLibrary.Pomucky
{
    /// <summary>
    /// Třída pro pomocné funkce při práci s DevExpress-em.
    /// </summary>
    public static class DevEx
    {
        /// <summary>
        /// Nastavení vizuálního stylu formuláře podle aktuálně zvoleného skinu. 
        /// Pokud je zvoleném skin, který ovlivňuje vzhled aplikace, pak je nastaven JEN ten, pokus je zvoleno uživatelské
        /// nastavení, pak je nastaven podle hodnot zděděných ze systému.
        /// </summary>
        public static void NastavitVisualniStyly()
        {
            // Only the WindowsXP and Office2003 styles get system visual styles on the client and
            // non client areas; every other style, skins included, turns them off.
            VisualStyleState stylForm = UserLookAndFeel.Default.ActiveStyle == ActiveLookAndFeelStyle.WindowsXP
                || UserLookAndFeel.Default.ActiveStyle == ActiveLookAndFeelStyle.Office2003
                 ? VisualStyleState.ClientAndNonClientAreasEnabled : VisualStyleState.NoneEnabled;

            // Assignment is skipped when the state already matches, since setting it re-themes
            // every open window.
            if (Application.VisualStyleState != stylForm)
                Application.VisualStyleState = stylForm;
        }


        /// <summary>
        /// Nastavení vlastnosti readonly a zakázání editace editovatelných komponent ve zvoleném seznamu. Postupně je prcházena zvolená
        /// seznam a u ní potomci. U konotrol typu BaseEdit se nastaví vlastnost readonly a u ostatních
        /// se zajistí zakázání.
        /// </summary>
        /// <param name="kontrol">Seznam kantrol, kde se má editace zakázat.</param>
        public static void NastavitReadOnly(Control kontrol)
        {
            // Only direct children are visited here; the recursion happens for non BaseEdit
            // controls, so BaseEdit children are never descended into.
            foreach (Control control in kontrol.Controls)
            {
                if (control is BaseEdit)
                    ((BaseEdit)control).Properties.ReadOnly = true;
                else
                {
                    // Disabling a container also blocks its children, yet they are still walked so
                    // nested BaseEdit controls become read-only rather than disabled.
                    control.Enabled = false;
                    NastavitReadOnly(control);
                }
            }
        }

        /// <summary>
        /// Nastavení editace ve zvoleném seznamu. U komponent typu BaseEdit se nastaví vlastnost readonly na false
        /// a ostatní komponenty jsou nastanveny jako povoleny.
        /// </summary>
        /// <param name="kontrol">Seznam kantrol, kde se má editace povolit.</param>
        public static void NastavitEditable(Control kontrol)
        {
            // Mirror of NastavitReadOnly; running both on the same control restores ReadOnly to
            // false and Enabled to true regardless of earlier values.
            foreach (Control control in kontrol.Controls)
            {
                if (control is BaseEdit)
                    ((BaseEdit)control).Properties.ReadOnly = false;
                else
                {
                    control.Enabled = true;
                    NastavitEditable(control);
                }
            }
        }

        /// <summary>
        /// Nastavení vlastnosti readonly ve zvolěném seznamu (pouze komponenty, které jsou editační). Postupně je prcházena zvolená
        /// seznam a u ní potomci. U konotrol typu SimpleButton se nic neprovede, jinak u konotrol typu BaseEdit se nastaví vlastnost readonly.
        /// </summary>
        /// <param name="kontrol">Seznam kantrol, kde se má editace zakázat.</param>
        public static void NastavitReadOnlyEditacniKontroly(Control kontrol)
        {
            foreach (Control control in kontrol.Controls)
            {
                // Buttons and anything inside them are skipped entirely, so they stay usable in a
                // read-only form.
                if (control is SimpleButton)
                    continue;

                // Unlike NastavitReadOnly, Enabled is left untouched and every control is
                // descended into, BaseEdit included.
                if (control is BaseEdit)
                    ((BaseEdit)control).Properties.ReadOnly = true;

                //rekurzivni prochazeni controlu
                NastavitReadOnlyEditacniKontroly(control);
            }
        }

        /// <summary>
        /// Nastavení editace ve zvolěném seznamu (pouze komponenty, které jsou editační). Postupně je prcházena zvolená
        /// seznam a u ní potomci. U komponent typu BaseEdit se nastaví vlastnost readonly na false.
        /// </summary>
        /// <param name="kontrol">Seznam kantrol, kde se má editace povolit.</param>
        public static void NastavitEditableEditacniKontroly(Control kontrol)
        {
            foreach (Control control in kontrol.Controls)
            {
                // The ReadOnly check avoids reassigning the property on editors that are already
                // editable.
                if (control is BaseEdit && ((BaseEdit)control).Properties.ReadOnly)
                    ((BaseEdit)control).Properties.ReadOnly = false;

                //rekurzivni prochazeni controlu
                NastavitEditableEditacniKontroly(control);
            }
        }

        /// <summary>
        /// Nastavení barvy editačních kontrol(pouze komponenty, které jsou editační). Postupně je prcházena zvolená
        /// seznam a u ní potomci. U komponent typu BaseEdit s hodnotou readonly nastaven na true se nastaví ones text
        /// na výchozí barvu skinu. Pozadí je každé takové komponenty nastaveno na světlejší barvu pozadí dle skinu.
        /// </summary>
        /// <param name="kontrol">Seznam kantrol, kde se má barva nastavit.</param>
        public static void NastavitStylEditacniKontroly(Control kontrol)
        {
            Color hlavniBarvaTextu;
            Color pozadiReadOnly;

            // Outside skin mode the colors come from the Windows system palette; in skin mode from
            // the active skin.
            if (UserLookAndFeel.Default.Style != LookAndFeelStyle.Skin)
            {
                hlavniBarvaTextu = SystemColors.ControlText;
                pozadiReadOnly = SystemColors.ControlLightLight;
            }
            else
            {
                hlavniBarvaTextu = SkinManager.Default.Skins[UserLookAndFeel.Default.ActiveSkinName]
                    .CommonSkin.Colors[CommonColors.ControlText];

                // The skin read-only color is lightened once more, so read-only editors look
                // lighter than the skin default.
                pozadiReadOnly = ControlPaint.LightLight(SkinManager.Default.Skins[UserLookAndFeel.Default.ActiveSkinName]
                    .CommonSkin.Colors[CommonColors.ReadOnly]);
            }

            // Only direct BaseEdit children are styled here; deeper levels are reached by the
            // recursion below.
            foreach (BaseEdit control in kontrol.Controls.OfType<BaseEdit>())
            {
                // Check boxes keep their own read-only appearance.
                if (control is CheckEdit)
                    continue;

                control.Properties.AppearanceReadOnly.ForeColor = hlavniBarvaTextu;
                control.Properties.AppearanceReadOnly.BackColor = pozadiReadOnly;
            }

            //rekurzivni prochazeni controlu
            foreach (Control control in kontrol.Controls)
                NastavitStylEditacniKontroly(control);
        }

        /// <summary>
        /// Nastavení pohledu na seznam, aby se hezky svým vzhledem zapadal do rámce formuláře. K ošetření jsou použity styly
        /// klasický, Windows XP a skiny.
        /// </summary>
        /// <param name="dataGridView">Seznam, u kterého se má nastavit pohled.</param>
        /// <param name="lookAndFeel">Komponenta o aktuálním stavu stylu aplikace.</param>
        public static void NastavitVzhledSeznamu(DataGridView dataGridView, UserLookAndFeel lookAndFeel)
        {
            //*1 pokud tohle je takhle, ze jo tak je to tak :) ted jsem sice nepochopil, proc to nejde pouzit, kdyz je to
            //zde napsano, ale proto je tam je pres reflectoru uprava
            PanelControl rohovyPanel = dataGridView.Controls.OfType<PanelControl>().FirstOrDefault();

            // Under the Windows XP theme the grid keeps plain single borders and colors are left
            // as they are.
            if (lookAndFeel.UseWindowsXPTheme)
            {
                dataGridView.BorderStyle = BorderStyle.FixedSingle;
                dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                //*viz.1
                if (rohovyPanel != null)
                    rohovyPanel.Visible = false;
            }
            else
            {
                // Border styles follow the active style: UltraFlat has no outer border, Style3D
                // and Office2003 a sunken 3D border, all others a single line.
                if (lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.UltraFlat)
                    dataGridView.BorderStyle = BorderStyle.None;
                else if (lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Style3D || 
                         lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Office2003)
                    dataGridView.BorderStyle = BorderStyle.Fixed3D;
                else
                    dataGridView.BorderStyle = BorderStyle.FixedSingle;

                if (lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Flat)
                    dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
                else if (lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.UltraFlat)
                    dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                else
                    dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

                if (lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Flat)
                    dataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
                else if (lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.UltraFlat)
                    dataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                else
                    dataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

                if (lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Flat)
                    dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                else if (lookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Style3D)
                    dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
                else
                    dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                // Non skin styles take colors from the system palette so the grid follows the
                // Windows color scheme.
                if (lookAndFeel.ActiveStyle != ActiveLookAndFeelStyle.Skin)
                {
                    dataGridView.ForeColor = SystemColors.WindowText;
                    dataGridView.BackgroundColor = SystemColors.AppWorkspace;

                    dataGridView.DefaultCellStyle.ForeColor = SystemColors.WindowText;
                    dataGridView.DefaultCellStyle.BackColor = SystemColors.Window;

                    dataGridView.DefaultCellStyle.SelectionForeColor = dataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor =
                        dataGridView.RowHeadersDefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
                    dataGridView.DefaultCellStyle.SelectionBackColor = dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor =
                        dataGridView.RowHeadersDefaultCellStyle.SelectionBackColor = SystemColors.Highlight;

                    dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = dataGridView.RowHeadersDefaultCellStyle.ForeColor = SystemColors.ControlText;
                    dataGridView.ColumnHeadersDefaultCellStyle.BackColor = dataGridView.RowHeadersDefaultCellStyle.BackColor = SystemColors.Control;

                    dataGridView.GridColor = SystemColors.ControlDark;
                }
                else
                {
                    // In skin mode all grid colors come from the common skin colors of the given
                    // look and feel.
                    Skin skin = CommonSkins.GetSkin(lookAndFeel);
                    SkinColors skinColors = skin.Colors;

                    dataGridView.ForeColor = skinColors[CommonColors.WindowText];
                    dataGridView.BackgroundColor = skinColors[CommonColors.Window];

                    dataGridView.DefaultCellStyle.ForeColor = skinColors[CommonColors.WindowText];
                    dataGridView.DefaultCellStyle.BackColor = skinColors[CommonColors.Window];

                    dataGridView.DefaultCellStyle.SelectionForeColor = dataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor =
                        dataGridView.RowHeadersDefaultCellStyle.SelectionForeColor = skinColors[CommonColors.HighligthText];
                    dataGridView.DefaultCellStyle.SelectionBackColor = dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor =
                        dataGridView.RowHeadersDefaultCellStyle.SelectionBackColor = skinColors[CommonColors.Highlight];

                    dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = dataGridView.RowHeadersDefaultCellStyle.ForeColor = skinColors[CommonColors.ControlText];
                    dataGridView.ColumnHeadersDefaultCellStyle.BackColor = dataGridView.RowHeadersDefaultCellStyle.BackColor = skinColors[CommonColors.Control];

                    Color gridColor = skin[CommonSkins.SkinTextBorder].Border.All;
                    // When the skin text border has no color, grid lines fall back to the cell
                    // text color so they stay visible.
                    dataGridView.GridColor = gridColor.IsEmpty ? dataGridView.DefaultCellStyle.ForeColor : gridColor;
                }

                //*viz.1
                if (rohovyPanel != null)
                {
                    // The panel is the corner filler placed where both scroll bars meet; its color
                    // matches the headers so the corner blends in. Like the bars' VisibleChanged
                    // handlers, it is shown only while a native scroll bar is.
                    rohovyPanel.Visible = dataGridView.Controls.OfType<ScrollBar>().Any(posuvnik => posuvnik.Visible);
                    rohovyPanel.BackColor = dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
                }
            }
        }

        /// <summary>
        /// Nastavení pohledu na posuvníky seznamu v závilosti na nastavení (svislý/vodorovný) a jakého stylu je program.
        /// </summary>
        /// <param name="dataGridView">Seznam se nastavovanými posuvníky.</param>
        public static void NastavitPosuvniky(DataGridView dataGridView)
        {
            //*1 pokud tohle je takhle, ze jo tak je to tak :) ted jsem sice nepochopil, proc to nejde pouzit, kdyz je to
            //zde napsano, ale proto je tam je pres reflectoru uprava

            DevExpress.XtraEditors.HScrollBar hsbDevEx = dataGridView.Controls.OfType<DevExpress.XtraEditors.HScrollBar>().FirstOrDefault();
            // Both pairs are looked up so repeated calls reuse existing DevExpress bars instead of
            // adding new ones.
            DevExpress.XtraEditors.VScrollBar vsbDevEx = dataGridView.Controls.OfType<DevExpress.XtraEditors.VScrollBar>().FirstOrDefault();

            System.Windows.Forms.HScrollBar hsbWindows = dataGridView.Controls.OfType<System.Windows.Forms.HScrollBar>().FirstOrDefault();
            System.Windows.Forms.VScrollBar vsbWindows = dataGridView.Controls.OfType<System.Windows.Forms.VScrollBar>().FirstOrDefault();

            // The wheel handler is attached only on the first call, when no DevExpress bar exists
            // yet, so it is not subscribed twice.
            if ((hsbWindows != null || vsbWindows != null) && hsbDevEx == null && vsbDevEx == null)
                dataGridView.MouseWheel += new MouseEventHandler(dataGridView_MouseWheel);

            if (vsbWindows != null)
            {
                if (vsbDevEx == null)
                {
                    DevExpress.XtraEditors.VScrollBar vsbd = new DevExpress.XtraEditors.VScrollBar();
                    NastavitPosuvniky(dataGridView, vsbWindows, vsbd);
                    dataGridView.Controls.Add(vsbd);
                    // Child index 0 puts the DevExpress bar in front so it covers the native bar
                    // below it.
                    dataGridView.Controls.SetChildIndex(vsbd, 0);
                }
                //because #*1
                else
                    PrenestNastaveniPosuvniku(vsbWindows, vsbDevEx);
            }

            if (hsbWindows != null)
            {
                if (hsbDevEx == null)
                {
                    DevExpress.XtraEditors.HScrollBar hsbd = new DevExpress.XtraEditors.HScrollBar();
                    NastavitPosuvniky(dataGridView, hsbWindows, hsbd);
                    dataGridView.Controls.Add(hsbd);
                    dataGridView.Controls.SetChildIndex(hsbd, 0);
                }
                //because #*1
                else
                    PrenestNastaveniPosuvniku(hsbWindows, hsbDevEx);
            }
        }

        /// <summary>
        /// Metoda pro scrollování datového mřížku pomocí kolečka myši.
        /// </summary>
        /// <param name="sender">Ukazatel na volajícího.</param>
        /// <param name="e">Parametry eventu myši.</param>
        private static void dataGridView_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
            // Each wheel notch moves the current row by one, as the grid receives an arrow key
            // instead of scrolling by pixels.
            SendKeys.Send(e.Delta < 0 ? "{DOWN}" : "{UP}");
        }

        /// <summary>
        /// Nastavení vzhledu, parametrů a synchronizace ovládacího prvku vodorovného/svislého posuvníku dataGridView
        /// z odpovídajícího prvku posuvníku DotNet dataGridView.
        /// </summary>
        /// <param name="dataGridView">Ukazatel na dataGridView komponentu.</param>
        /// <param name="wsb">Ukazatel na Windows komponentu posuvníku dataGridView.</param>
        /// <param name="dsb">Ukazatel na DevEx komponentu posuvníku dataGridView.</param>        
        private static void NastavitPosuvniky(DataGridView dataGridView, ScrollBar wsb, ScrollBarBase dsb)
        {
            // One corner panel is shared by both bars; the second call finds the panel made by the
            // first.
            PanelControl pan = dataGridView.Controls.OfType<PanelControl>().FirstOrDefault();
            if (pan == null)
            {
                pan = new PanelControl();
                pan.BorderStyle = BorderStyles.NoBorder;
                pan.Visible = false;
                dataGridView.Controls.Add(pan);
            }

            //korekce velikosti pruhu a jeho umisteni
            if (dsb.ScrollBarType == ScrollBarType.Horizontal)
                pan.Size = new System.Drawing.Size(pan.Width, wsb.Height);
            else
                pan.Size = new System.Drawing.Size(wsb.Width, pan.Height);

            // The panel sits in the bottom right corner, one pixel inside the grid edge, and is
            // moved again whenever the grid is resized.
            pan.Location = new System.Drawing.Point(dataGridView.Width - pan.Width - 1, dataGridView.Height - pan.Height - 1);
            dataGridView.SizeChanged += new EventHandler(delegate(object sender, EventArgs e) { pan.Location = new System.Drawing.Point(
                dataGridView.Width - pan.Width - 1, dataGridView.Height - pan.Height - 1); });

            //viditelnost posuvniku podle chovani linku
            dsb.Visible = wsb.Visible && wsb.Enabled;
            // Both the DevExpress bar and the corner panel follow the native bar visibility.
            wsb.VisibleChanged += new EventHandler(delegate(object sender, EventArgs e)
                { pan.Visible = dsb.Visible = wsb.Visible; });

            //povoleni a zakazani posuvniku dle originalu
            dsb.Enabled = wsb.Enabled;
            wsb.EnabledChanged += new EventHandler(delegate(object sender, EventArgs e) { dsb.Enabled = wsb.Enabled; });

            //nastaveni lokace a synchronizace
            dsb.Location = wsb.Location;
            wsb.LocationChanged += new EventHandler(delegate(object sender, EventArgs e) { dsb.Location = wsb.Location; });

            //nastaveni velikosti a synchronizace
            dsb.Size = wsb.Size;
            wsb.SizeChanged += new EventHandler(delegate(object sender, EventArgs e) { dsb.Size = wsb.Size; PrenestNastaveniPosuvniku(wsb, dsb); });

            // For the vertical bar one small step is set to one row height, so arrow clicks move
            // by rows.
            if (dsb.ScrollBarType == ScrollBarType.Vertical)
                wsb.SmallChange = dataGridView.RowTemplate.Height;

            PrenestNastaveniPosuvniku(wsb, dsb);
            // Value is set after the range is copied, otherwise it could fall outside the old
            // Minimum and Maximum.
            dsb.Value = wsb.Value;

            //synchronizace hodnot
            bool meniSe = false;
            // The shared meniSe flag stops the two handlers from triggering each other in a loop
            // while a value is being copied.
            wsb.ValueChanged += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (meniSe) return;
                meniSe = true;
                PrenestNastaveniPosuvniku(wsb, dsb);
                if (wsb.Value != dsb.Value) dsb.Value = wsb.Value;
                meniSe = false;
            });

            // VerticalOffset is not public on DataGridView, so it is written by reflection when
            // the DevExpress bar scrolls vertically.
            PropertyInfo verticalOffset = typeof(DataGridView).GetProperty("VerticalOffset",
                           BindingFlags.Instance | BindingFlags.NonPublic);

            dsb.Scroll += new ScrollEventHandler(delegate(object sender, ScrollEventArgs e)
            {
                if (meniSe)
                    return;

                meniSe = true;
                if (dsb.ScrollBarType == ScrollBarType.Vertical)
                    verticalOffset.SetValue(dataGridView, e.NewValue, null);
                else
                    dataGridView.HorizontalScrollingOffset = e.NewValue;

                meniSe = false;
            });
        }

        /// <summary>
        /// Provedení synchronizaci mezi posuvníky.
        /// </summary>
        /// <param name="wsb">Posuvník Windows.</param>
        /// <param name="dsb">Posuvník DevEx.</param>             
        private static void PrenestNastaveniPosuvniku(ScrollBar wsb, ScrollBarBase dsb)
        {
            if (wsb == null || dsb == null)
                return;

            // The vertical Maximum is enlarged by one SmallChange, one row height when set up by
            // NastavitPosuvniky, so the DevExpress bar can reach the last row. For example Maximum
            // 500 with SmallChange 22 gives 522.
            dsb.Maximum = wsb.Maximum + (dsb.ScrollBarType == ScrollBarType.Vertical ? wsb.SmallChange : 0);
            dsb.Minimum = wsb.Minimum;

            //Hodnotu LargeChange lze nastavit pouze v rozsahu 0 - rozdil Maximum a Minimum.
            dsb.SmallChange = wsb.SmallChange;
            // LargeChange is copied after Minimum and Maximum because it is only accepted within
            // their range.
            dsb.LargeChange = wsb.LargeChange;
        }
    }
}
