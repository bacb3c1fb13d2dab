namespace Belvanor.TISNet.TISLibrary.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Belvanor.TISNet.TISLibrary.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zpráva o chybě aplikace {0} z {1}.
        /// </summary>
        internal static string ChybaEmailPredmet {
            get {
                return ResourceManager.GetString("ChybaEmailPredmet");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  (vnitřní výjimka: {0}).
        /// </summary>
        internal static string ChybaVnitrniVyjimka {
            get {
                return ResourceManager.GetString("ChybaVnitrniVyjimka");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zvolená položka není dostupná..
        /// </summary>
        internal static string MsgZpravaNedostupne {
            get {
                return ResourceManager.GetString("MsgZpravaNedostupne");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tato funkce zatím není implementována..
        /// </summary>
        internal static string MsgZpravaNeimplementovano {
            get {
                return ResourceManager.GetString("MsgZpravaNeimplementovano");
            }
        }
    }
}
