using System;
using Belvanor.TISNet.TISLibrary.Obecne;
using System.Data.SqlClient;

namespace Belvanor.TISNet.TISLibrary
{
    /// <summary>
    /// Zapouzdření informaci o vyskté chyby v aplikaci.
    /// </summary>
    public class ChybaAplikace
    {
        /// <summary>
        /// Zachycená chyba v apilkaci.
        /// </summary>
        public Exception Chyba { get; private set; }

        /// <summary>
        /// Text zprávy o chybě.
        /// </summary>
        public string ChybaZprava
        {
            get
            {
                // A record made by the parameterless constructor has no exception, so the text
                // properties return null instead of failing.
                if (Chyba == null) return null;
                return NactiZpravyChyby(Chyba);
            }
        }

        /// <summary>
        /// Vrátí text všech zpráv chyby.
        /// </summary>
        /// <param name="chyba">Chyba, je-li chyba vnoření, je jejím prostřednictvím získána chyba.</param>
        /// <returns></returns>
        static string NactiZpravyChyby(Exception chyba)
        {
            string chybaZprava = chyba.Message;
            // Each nested InnerException goes on a new line prefixed with ">> ", outermost first.
            // For an outer "A" wrapping "B" wrapping "C" the lines read "A", ">> B" and ">> C".
            // The recursion ends at the first exception whose InnerException is null.
            if (chyba.InnerException != null) chybaZprava = string.Format("{0}{1}>> {2}", chybaZprava, Environment.NewLine, NactiZpravyChyby(chyba.InnerException));
            return chybaZprava;
        }

        /// <summary>
        /// Text celé chyby.
        /// </summary>
        public string ChybaText
        {
            get
            {
                if (Chyba == null) return null;
                return PrevodChybNaText.PrevestChybyNaTextCele(Chyba);
            }
        }

        /// <summary>
        /// Text chyby Sql nebo null pokud se nejedná o chybu Sql.
        /// </summary>
        public string ChybaSqlText
        {
            get
            {
                // The "is" test is false for null, so the explicit null check only repeats it.
                // Only a top-level SqlException counts here; one wrapped inside another exception
                // is not found.
                if (Chyba != null && Chyba is SqlException) return PrevodChybNaText.PrevestSqlChybuNaText((SqlException)Chyba);
                return null;
            }
        }

        /// <summary>
        /// Vnitřní chyba nebo null pokud neexistuje.
        /// </summary>
        public Exception ChybaVnitrni
        {
            get
            {
                // When Chyba is null this returns Chyba itself, i.e. null, so every inner-error
                // property below yields null rather than throwing.
                return Chyba == null ? Chyba : Chyba.InnerException;
            }
        }

        /// <summary>
        /// Vnitřní zpráva chyby nebo null pokud neexistuje.
        /// </summary>
        public string ChybaVnitrniZprava
        {
            get
            {
                if (ChybaVnitrni == null) return null;
                return ChybaVnitrni.Message;
            }
        }

        /// <summary>
        /// Text celé vnitřní chyby.
        /// </summary>
        public string ChybaVnitrniText
        {
            get
            {
                if (ChybaVnitrni == null) return null;
                return PrevodChybNaText.PrevestChybyNaTextCele(ChybaVnitrni);
            }
        }

        /// <summary>
        /// Text chyby Sql nebo null pokud se nejedná o chybu Sql.
        /// </summary>
        public string ChybaVnitrniSqlText
        {
            get
            {
                // Looks only one level deep: an SqlException nested further inside ChybaVnitrni
                // gives null.
                if (ChybaVnitrni != null && ChybaVnitrni is SqlException) return PrevodChybNaText.PrevestSqlChybuNaText((SqlException)ChybaVnitrni);
                return null;
            }
        }

        /// <summary>
        /// Id uživatele, pro kterého došlo k chybě.
        /// </summary>
        public Guid IdUzivatele { get; private set; }

        /// <summary>
        /// Čas vzníku chyby.
        /// </summary>
        public DateTime Cas { get; private set; }

        /// <summary>
        /// Jméno stanice, na které zpráva vznikla.
        /// </summary>
        public string MachineName { get; private set; }

        /// <summary>
        /// Doména, v které zpráva vznikla.
        /// </summary>
        public string UserDomainName { get; private set; }

        /// <summary>
        /// Jméno přihlášeného uživatele.
        /// </summary>
        public string UserName { get; private set; }


        /// <summary>
        /// Inicializuje novou instanci třídy.
        /// </summary>
        public ChybaAplikace() : this(null) { }

        /// <summary>
        /// Inicializuje novou instanci třídy.
        /// </summary>
        /// <param name="chyba">Specifikuje zachycenou chybu aplikace.</param>
        public ChybaAplikace(Exception chyba) : this(chyba, Guid.Empty) { }

        /// <summary>
        /// Inicilizuje instanci třídy.
        /// </summary>
        /// <param name="chyba">Specifikuje zachycenou chybu aplikace.</param>
        /// <param name="idUzivatele">Specifikuje identifikátor přihlášeného uživatele, na kterém došlo k chybě.</param>
        public ChybaAplikace(Exception chyba, Guid idUzivatele) : this(chyba, idUzivatele, DateTime.Now) { }

        /// <summary>
        /// Inicilizuje instanci třídy.
        /// </summary>
        /// <param name="chyba">Specifikuje zachycenou chybu aplikace.</param>
        /// <param name="idUzivatele">Specifikuje identifikátor přihlášeného uživatele, na kterém došlo k chybě.</param>
        /// <param name="cas">Specifikuje čas, kdy k chybě došlo.</param>
        public ChybaAplikace(Exception chyba, Guid idUzivatele, DateTime cas)
        {
            Chyba = chyba;
            IdUzivatele = idUzivatele;
            Cas = cas;
            // The machine, domain and user name are taken from the current process when the object
            // is built, not when the exception was thrown. Building the record on another thread
            // or process records that context instead.
            MachineName = Environment.MachineName;
            UserDomainName = Environment.UserDomainName;
            UserName = Environment.UserName;
        }

        /// <summary>
        /// Vytvoří kompletní text zprávy o chybě aplikace.
        /// </summary>
        /// <param name="ProductName">Jméno produktu, na kterém chyba vznikla.</param>
        /// <returns></returns>
        public string VytvorZpravu(string ProductName)
        {
            string hlavicka = string.Format(
@"-----------------------------------------------------------------------------------------------
    Zpráva o chybě - {5}
-----------------------------------------------------------------------------------------------
{0:s} {1,-36} {2} {3}\{4}
-----------------------------------------------------------------------------------------------",
                Cas, IdUzivatele, MachineName, UserDomainName, UserName, ProductName);

            // Long report layout: header, then the chained messages from ChybaZprava, then the
            // full text from ChybaText. Both are null when Chyba is null, and string.Format writes
            // null arguments as empty, so the report is still built around an empty body.
            return string.Format(
@"{0}

    Text zprávy chyby
-----------------------------------------------------------------------------------------------
{1}
-----------------------------------------------------------------------------------------------

Podrobný výpis chyby
-----------------------------------------------------------------------------------------------
{2}
-----------------------------------------------------------------------------------------------
",
                hlavicka, ChybaZprava, ChybaText);
        }

        /// <summary>
        /// Vrací krátkou zprávu chyby.
        /// </summary>
        /// <param name="ProductName">Jméno produktu, na kterém chyba vznikla.</param>
        /// <returns></returns>
        public string VytvorKratkouZpravu(string ProductName)
        {
            // The short header uses the same column layout as the long one without the title line.
            // ProductName is passed as argument {5} but no placeholder uses it, so it never
            // appears in the short text.
            string hlavicka = string.Format(
@"{0:s} {1,-36} {2} {3}\{4}
-----------------------------------------------------------------------------------------------",
                Cas, IdUzivatele, MachineName, UserDomainName, UserName, ProductName);
            // Unlike the long report this holds only the full text of the error, not the chained
            // message list.
            return string.Format(
@"{0}
{1}", hlavicka, ChybaText);
        }
    }
}
