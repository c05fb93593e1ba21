using System;
using System.IO;
using System.Reflection;

namespace Tests
{
    /// <summary>
    /// The WPF programs as built beside the tests, in the same configuration.
    /// </summary>
    internal static class BuiltPrograms
    {
        /// <summary>
        /// The program's folder in the repository, found above the tests' output folder.
        /// </summary>
        internal static string Folder(string folder)
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "RadioNetwork.sln")))
                root = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(root));
            return Path.Combine(root, folder);
        }

        internal static Assembly Load(string folder, string name)
        {
            var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            return Assembly.LoadFile(Path.Combine(Folder(folder), "bin", configuration, "net48", name + ".exe"));
        }
    }
}
