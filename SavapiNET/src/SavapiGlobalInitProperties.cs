/*
 * Mutable settings that Initialize and ReloadEngine copy into the native init structure: product
 * id, API version (default 5.1), and the engine, VDF and key-file locations. The path defaults are
 * taken from Savapi.SavapiSdkBinPath when an instance is constructed, so that path has to be set
 * first. Clone returns an independent copy.
 */
using System.IO;

namespace SavapiNET
{
    /// <summary>
    /// Globale Initialisierungsstruktur für Savapi.
    /// </summary>
    public class SavapiGlobalInitProperties
    {
        /// <summary>
        /// Initialize passes this API version; ReloadEngine sends 0 instead.
        /// </summary>
        private uint apiMajorVersion = 5;
        private uint apiMinorVersion = 1;
        /// <summary>
        /// Read once per instance in the field initializers. Touching Savapi here also triggers its
        /// static initialization, including the registry lookup.
        /// </summary>
        private string engineDirectoryPath = Savapi.SavapiSdkBinPath;
        private string vdfsDirectoryPath = Savapi.SavapiSdkBinPath;
        /// <summary>
        /// AvDllDirectoryPath is not copied into the native structure by Initialize or by
        /// ReloadEngine.
        /// </summary>
        private string avllDirectoryPath = Savapi.SavapiSdkBinPath;
        private string keyFile = Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.key");

        /// <summary>
        ///	Identifizierung der verwendete Programmversion
        /// </summary>
        public uint ProductId { get; set; }

        /// <summary>
        ///	Dateiname der zum Entschlüsseln verwendeten Schlüsseldatei.
        /// </summary>
        public string KeyFileName
        {
            get { return keyFile; }
            set { keyFile = value; }
        }

        /// <summary>
        /// 	Major-Version	des verwendeten API-Headers
        /// </summary>
        public uint ApiMajorVersion
        {
            get { return apiMajorVersion; }
            set { apiMajorVersion = value; }
        }

        /// <summary>
        /// 	Minor-Version	des verwendeten API-Headers
        /// </summary>
        public uint ApiMinorVersion
        {
            get { return apiMinorVersion; }
            set { apiMinorVersion = value; }
        }

        /// <summary>
        ///	Verzeichnis oder Pfad zur DLL am alternativen Speicherort
        /// </summary>
        public string EngineDirectoryPath
        {
            get { return engineDirectoryPath; }
            set { engineDirectoryPath = value; }
        }

        /// <summary>
        /// Verzeichnis oder Pfad zur neuesten VDF-Datei am alternativen Speicherort. Die VDFs werden auch aus Unterverzeichnissen geladen.
        /// </summary>
        public string VdfsDirectoryPath
        {
            get { return vdfsDirectoryPath; }
            set { vdfsDirectoryPath = value; }
        }

        /// <summary>
        /// Verzeichnis oder Pfad zu MotifAvLib.DLL
        /// </summary>
        public string AvDllDirectoryPath
        {
            get { return avllDirectoryPath; }
            set { avllDirectoryPath = value; }
        }

        /// <summary>
        /// MemberwiseClone is enough because every field is a string or a number, so changing the
        /// copy never affects the original.
        /// </summary>
        public SavapiGlobalInitProperties Clone()
        {
            return (SavapiGlobalInitProperties) MemberwiseClone();
        }
    }
}
