/*
 * Example host for the library. After initialising the engine, it handles the engine's ZobrazChybu
 * event by wrapping the reported error in ChybaAplikace and showing it in a modal FrmChyba dialog.
 * It handles ZobrazZpravu with a message box titled by the product name. It may then raise one
 * sample report picked by the first argument, and finally runs FrmSpravaAplikace.
 */
using System;
using System.Windows.Forms;
using Belvanor.TISNet.TISLibrary;
using Belvanor.TISNet.TISLibrary.Aplikace;
using Belvanor.TISNet.TISLibrary.Aplikace.SpravaAplikace;

namespace Belvanor.TISNet.TISLibraryPriklad
{
    /// <summary>
    /// Příklad hostitelské aplikace knihovny: obsluha chyb a zpráv a správa aplikace.
    /// Argument "chyba" nejprve ohlásí chybu, argument "zprava" zprávu.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            EngineAplikace.InicializaceAplikace();
            // Both handlers are attached before the optional sample report is raised and before
            // the main form runs.
            EngineAplikace.ZobrazChybu += chyba =>
            {
                using (var frm = new FrmChyba(new ChybaAplikace(chyba)))
                    frm.ShowDialog();
            };
            EngineAplikace.ZobrazZpravu += text => MessageBox.Show(text, Application.ProductName);

            string volba = args.Length > 0 ? args[0] : null;
            if (volba == "chyba")
                EngineAplikace.Chyba(new ApplicationException("Ukázková chyba aplikace.", new InvalidOperationException("Ukázková vnitřní chyba.")));
            else if (volba == "zprava")
                EngineAplikace.ZpravaNeimplementovano();

            Application.Run(new FrmSpravaAplikace());
        }
    }
}
