/*
 * Supplies a short version string and a longer label built from it when the object is constructed.
 */
using System;

namespace Tosmana
{
    public class VersionInfo
    {

        public string versionInfo;
        public string ShortVersion = "Version 1.61";
        
        public VersionInfo()
        {
            // Built once here, so reassigning ShortVersion later leaves versionInfo unchanged.
            versionInfo = "Tosmana " + ShortVersion;
        }

        public string GetVersionInfo()
        {
            return versionInfo;
        }

        public string GetShortVersion()
        {
            return ShortVersion;
        }
    }
}
