using Belvanor.TISNet.TISLibrary.Properties;

namespace Belvanor.TISNet.TISLibrary
{
    /// <summary>
    /// Údaje o aplikaci a její podpoře.
    /// </summary>
    public static class ProgramWin
    {
        /// <summary>
        /// Emailová adresa podpory.
        /// </summary>
        public static string PodporaEmail
        {
            get { return Settings.Default.PodporaEmail; }
        }
    }
}
