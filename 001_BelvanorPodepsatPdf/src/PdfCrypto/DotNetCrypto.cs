using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Belvanor.PdfCrypto
{
    /// <summary>
    /// Práce s certifikáty v osobním úložišti aktuálního uživatele.
    /// </summary>
    public static class DotNetCrypto
    {
        /// <summary>
        /// Načte certifikát se zadaným sériovým číslem z úložiště, nebo null, pokud tam není.
        /// </summary>
        public static X509Certificate2 NacistCertifikatZUloziste(string serialNumber)
        {
            if (string.IsNullOrEmpty(serialNumber)) return null;
            X509Store store = OtevritUloziste();
            try
            {
                X509Certificate2Collection nalezene = store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
                return nalezene.Count > 0 ? nalezene[0] : null;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Nechá uživatele vybrat certifikát z úložiště; null, pokud výběr zruší.
        /// </summary>
        public static X509Certificate2 VybratCertifikatZUloziste()
        {
            X509Store store = OtevritUloziste();
            try
            {
                using (var frm = new FrmVyberCertifikatu(store.Certificates))
                {
                    return frm.ShowDialog() == DialogResult.OK ? frm.Certifikat : null;
                }
            }
            finally
            {
                store.Close();
            }
        }

        private static X509Store OtevritUloziste()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            return store;
        }
    }
}
