using System;
using System.Drawing;
using Belvanor.TISNet.TISLibrary.Properties;
using Belvanor.TISNet.TISLibrary.Pomucky;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace Belvanor.TISNet.TISLibrary
{
    /// <summary>
    /// Obsluha zpráv a chyb aplikace.
    /// </summary>
    public class EngineAplikace
    {
        /// <summary>
        /// Metoda pro otevření formuláře pro zobrazení zpráv o činnosti aplikace.
        /// </summary>
        /// <param name="Text">Text zprávy, které se má zobrazit.</param>
        public delegate void OnZobrazZpravu(string Text);

        /// <summary>
        /// Událost pro otevření formuláře pro zobrazení zpráv o činnosti aplikace.
        /// </summary>
        public static event OnZobrazZpravu ZobrazZpravu;

        /// <summary>
        /// Metoda pro otevření formuláře pro zobrazení chyb aplikace.
        /// </summary>
        /// <param name="Chyba">Text chyby, která se má zobrazit.</param>
        public delegate void OnZobrazChybu(Exception Chyba);

        /// <summary>
        /// Událost pro otevření formuláře pro zobrazení chyby aplikace.
        /// </summary>
        public static event OnZobrazChybu ZobrazChybu;

        /// <summary>
        /// Metoda pro inicializaci knihoven v aplikaci.
        /// </summary>
        public static void InicializaceAplikace()
        {
            // Vzhled a písmo uložené ve FrmSpravaAplikace; písmo se projeví jen ve formulářích
            // vytvořených až po tomto volání, proto se volá před prvním formulářem.
            UserLookAndFeel.Default.SetStyle(Settings.Default.VzhledStyl, Settings.Default.VzhledPouzitWindows,
                UserLookAndFeel.Default.UseDefaultLookAndFeel, Settings.Default.VzhledNazev);
            AppearanceObject.DefaultFont = new Font(Settings.Default.FontNazev, Settings.Default.FontVelikost);
            DevEx.NastavitVisualniStyly();
        }

        /// <summary>
        /// Zobrazení zprávy o položce, která není implementována.
        /// </summary>
        public static void ZpravaNeimplementovano()
        {
            // The text comes from the library resources, so the host only decides how it is shown.
            Zprava(Resources.MsgZpravaNeimplementovano);
        }

        /// <summary>
        /// Zobrazení zprávy o neodstupnosti zvolené položky.
        /// </summary>
        public static void ZpravaNedostupne()
        {
            Zprava(Resources.MsgZpravaNedostupne);
        }

        /// <summary>
        /// Zobrazení chyby.
        /// </summary>
        /// <param name="Chyba">Chyba, která se má zobrazit.</param>
        public static void Chyba(Exception Chyba)
        {
            // With no handler subscribed to ZobrazChybu the error is dropped silently; nothing is
            // thrown or logged here.
            if(ZobrazChybu != null)
                ZobrazChybu(Chyba);
        }

        /// <summary>
        /// Zobrazení chyby.
        /// </summary>
        /// <param name="hlaska">Chyba, která se má zobrazit.</param>
        public static void Chyba(string hlaska)
        {
            // The text is wrapped in an ApplicationException so handlers always receive an
            // Exception; with no subscriber the message is lost.
            if (ZobrazChybu != null)
                ZobrazChybu(new ApplicationException(hlaska));
        }

        /// <summary>
        /// Zobrazení zprávy o činnosti aplikace.
        /// </summary>
        /// <param name="hlaska">Zpráva, která se má zobrazit.</param>
        public static void Zprava(string hlaska)
        {
            // Messages go only to subscribers of ZobrazZpravu; without one this call does nothing.
            if (ZobrazZpravu != null)
                ZobrazZpravu(hlaska);
        }
    }
}
