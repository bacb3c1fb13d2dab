/*
 * Starts the signing application. It initialises the shared application engine, makes sure the
 * user settings hold a signature configuration, then runs the main form until that form closes.
 * VytvoritNastaveniPodpisu supplies the defaults used when nothing has been saved yet: an
 * invisible CMS signature on a plain PDF, no certification restrictions and no timestamp.
 */
using System;
using System.Windows.Forms;
using Belvanor.PdfCrypto;
using Belvanor.PodepsatPdf.Properties;
using Belvanor.TISNet.TISLibrary;

namespace Belvanor.PodepsatPdf
{
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod aplikace.
        /// </summary>
        [STAThread]
        static void Main()
        {
            EngineAplikace.InicializaceAplikace();
            // FrmMain edituje kopii uloženého nastavení, bez uloženého se začíná výchozím.
            if (Settings.Default.PdfPodpis == null)
                Settings.Default.PdfPodpis = VytvoritNastaveniPodpisu();
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Výchozí nastavení podpisu.
        /// </summary>
        public static NastaveniPodpisu VytvoritNastaveniPodpisu()
        {
            // Text fields start as empty strings rather than null, and the signature page starts
            // at 1.
            return new NastaveniPodpisu
            {
                Duvod = "",
                Umisteni = "",
                Certifikace = UrovenCertifikace.Neomezujici,
                ZpusobPodepsani = TypPodpisu.CMS,
                StandardPodepsanehoDokumentu = StandardDokumentu.PDF,
                Viditelny = false,
                UmisteniPodpisuPoloha = UmisteniPodpisu.DoleVpravo,
                UmisteniPodpisuStranka = 1,
                FontPodpisu = "Helvetica",
                Acro6Layers = true,
                PridatCasoveRazitko = false,
                TSAUrlAdresa = "",
                TSALogin = "",
                TSAHeslo = ""
            };
        }
    }
}
