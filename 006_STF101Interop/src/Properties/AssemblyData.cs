using System;

namespace STF101.Interop.Properties
{
    internal static class AssemblyData
    {
        /// <summary>
        /// Gets the assembly product version.
        /// </summary>
        internal static string GetVersionString(bool includeRevision = false)
        {
            if (includeRevision)
                return $@"{CurrentAssemblyVersion()}";
            return $@"{CurrentAssemblyVersion().Major}.{CurrentAssemblyVersion().Minor}.{CurrentAssemblyVersion().Build}";
        }

        public static Version CurrentAssemblyVersion()
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            return version;
        }
    }
}
