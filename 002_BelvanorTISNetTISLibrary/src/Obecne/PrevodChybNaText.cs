using System;
using System.Data.SqlClient;
using Belvanor.TISNet.TISLibrary.Properties;

namespace Belvanor.TISNet.TISLibrary.Obecne
{
    /// <summary>
    /// Třída pro převody chybových stavu do textových zpráv.
    /// </summary>
    public static class PrevodChybNaText
    {
        /// <summary>
        /// Provedení převodu chybového stavu na text.
        /// Více v metodě PrevestChybyNaTextCele.
        /// </summary>
        /// <param name="chyba">Chyba, která se má převést na text.</param>
        /// <returns>Text reprezentující chybu.</returns>
        public static String PrevestChybyNaText(Exception chyba)
        {
            return PrevestChybyNaTextCele(chyba);
        }

        /// <summary>
        /// Provedení převodu chybového stavu na text – v první řadě provádí čistý převod chyby na text
        /// spoléhaje na přetěžování ToString.
        /// Pokud je chyba odvozena od SqlException pak je volána metoda PrevestSqlChybuNaText pro ještě 
        /// detailnější popis chyby.
        /// </summary>
        /// <param name="chyba">Chyba, která se má převést na text.</param>
        /// <returns>Text reprezentující chybu.</returns>
        public static String PrevestChybyNaTextCele(Exception chyba)
        {
            String textSql = null;

            // Only SqlException gets the extra server details; other exceptions rely solely on
            // their ToString output.
            if (chyba is SqlException)
                textSql = PrevestSqlChybuNaText((SqlException)chyba);

            // Each inner exception marker "---> " is pushed onto its own paragraph by prefixing
            // two line breaks, so nested exceptions stand apart. The SQL details, when present,
            // are appended after the whole ToString text.
            return String.Format(@"{0}{1}", chyba, textSql).Replace("---> ", Environment.NewLine + Environment.NewLine + "---> ");
        }

        /// <summary>
        /// Provedení převodu chybového stavu na text.
        /// </summary>
        /// <param name="chyba">Chyba, která se má převést na text.</param>
        /// <returns>Text reprezentující chybu.</returns>
        public static String PrevestChybyNaTextZpravy(Exception chyba)
        {
            // Only one level of inner exception is reported; deeper nesting is not walked. With no
            // inner exception the result is just Message.
            return String.Format(@"{0}{1}", chyba.Message, chyba.InnerException == null
                ? string.Empty : string.Format(Resources.ChybaVnitrniVyjimka, chyba.InnerException.Message));
        }


        /// <summary>
        /// Detailní převod SQL serverové chyby na textovou zprávu. Kromě obecných stavových informací jsou zde
        /// zahrnuty i informace o kolekci chyby, která je jinak nepřístupná a o některých jiný vlastnostech, které se zde
        /// neobjevují v textu chyby při pouhé konverzi.
        /// </summary>
        /// <param name="chyba">SQL Serverová chyba, která má být převedena na text.</param>
        /// <returns>Chyba převedená na text.</returns>
        public static String PrevestSqlChybuNaText(SqlException chyba)
        {
            String textKolekce = null;

            // Each entry of the Errors collection is added on a new line indented by four spaces,
            // so three errors yield three indented lines.
            foreach (object hlaska in chyba.Errors)
            {
                textKolekce = String.Format(@"{0}{2}    {1}", textKolekce, hlaska, Environment.NewLine);
            }

            // The verbatim string starts with line breaks so the block sits below the exception
            // text it is appended to by the caller.
            return String.Format(@"

Chyba SQL serveru:
  TargetSite: {0},
  Source: {1},
  Server: {2}, Procedure: {3}, LineNumber: {4},
  Class: {5}, Number: {6}, State: {7}, ErrorCode: {8},
  Errors:{9}", chyba.TargetSite, chyba.Source, chyba.Server, chyba.Procedure, chyba.LineNumber,
                chyba.Class, chyba.Number, chyba.State, chyba.ErrorCode, textKolekce);
        }
    }
}
