namespace Belvanor.PdfCrypto
{
    /// <summary>
    /// Úroveň certifikace podepsaného dokumentu: jaké změny jsou po podpisu dovoleny.
    /// </summary>
    public enum UrovenCertifikace
    {
        Neomezujici = 0,
        ZakazatZmeny = 1,
        PovolitFormulare = 2,
        PovolitFormulareAPoznamky = 3
    }

    /// <summary>
    /// Poloha viditelného podpisu na stránce.
    /// </summary>
    public enum UmisteniPodpisu
    {
        NahoreVlevo = 0,
        NahoreVpravo = 1,
        DoleVlevo = 2,
        DoleVpravo = 3
    }

    /// <summary>
    /// Formát elektronického podpisu.
    /// </summary>
    public enum TypPodpisu
    {
        CMS,
        CAdES
    }

    /// <summary>
    /// Standard podepsaného dokumentu.
    /// </summary>
    public enum StandardDokumentu
    {
        PDF,
        PDFA
    }

    /// <summary>
    /// Nastavení podepisování PDF dokumentů; ukládá se jako uživatelské nastavení.
    /// </summary>
    public class NastaveniPodpisu
    {
        public string Duvod { get; set; }
        public string Umisteni { get; set; }
        public UrovenCertifikace Certifikace { get; set; }
        public TypPodpisu ZpusobPodepsani { get; set; }
        public StandardDokumentu StandardPodepsanehoDokumentu { get; set; }
        public bool Viditelny { get; set; }
        public UmisteniPodpisu UmisteniPodpisuPoloha { get; set; }
        public int UmisteniPodpisuStranka { get; set; }
        public string FontPodpisu { get; set; }
        public bool Acro6Layers { get; set; }
        public bool PridatCasoveRazitko { get; set; }
        public string TSAUrlAdresa { get; set; }
        public string TSALogin { get; set; }
        public string TSAHeslo { get; set; }

        /// <summary>
        /// Vytvoří kopii nastavení, kterou pozdější úpravy originálu nezmění.
        /// </summary>
        public NastaveniPodpisu Clone()
        {
            // Všechny vlastnosti jsou hodnoty nebo neměnné řetězce, mělká kopie tedy stačí.
            return (NastaveniPodpisu)MemberwiseClone();
        }
    }
}
