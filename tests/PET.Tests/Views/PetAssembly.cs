/*
 * Locates PET.dll in the program's build output and loads it once into a MetadataLoadContext, so
 * its types and embedded resources can be inspected without running its code.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PET.Tests.Views
{
    /// <summary>PET.dll (the WPF program) read as metadata, since it cannot be loaded here.</summary>
    internal static class PetAssembly
    {
        /// <summary>
        /// Climbs five levels from the test output folder to the folder that holds 005_PET.
        /// </summary>
        internal static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", ".."));

        private static Assembly _assembly;

        internal static Assembly Load()
        {
            if (_assembly != null)
                return _assembly;
            // The configuration is the name of the folder above the target folder, e.g. Debug for
            // bin/Debug/net10.0.
            string configuration = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;
            string pet = Path.Combine(Root, "005_PET", "bin", configuration, "net10.0-windows", "PET.dll");
            string runtime = RuntimeEnvironment.GetRuntimeDirectory();
            // The resolver can reach the runtime's assemblies and everything beside PET.dll, which
            // is what references from its metadata need.
            var paths = Directory.GetFiles(runtime, "*.dll").Concat(Directory.GetFiles(Path.GetDirectoryName(pet), "*.dll"));
            // Cached after the first call, so every caller shares one load context for the rest of
            // the run.
            return _assembly = new MetadataLoadContext(new PathAssemblyResolver(paths)).LoadFromAssemblyPath(pet);
        }
    }
}
