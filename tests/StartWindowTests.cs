/*
 * Reads each program's App.xaml StartupUri, rewrites it as a compiled-page key, and checks that
 * the key is among the entries of the built assembly's name.g.resources stream.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WPF resolves App.xaml's StartupUri from the program root: each built program must hold its
    /// start window's compiled page there.
    /// </summary>
    public class StartWindowTests
    {
        [Theory]
        [InlineData("002_DataTransfer", "DataTransfer")]
        [InlineData("003_Telemetry", "Telemetry")]
        [InlineData("004_TMS", "TMS")]
        public void StartWindow_IsCompiledWhereStartupUriSendsWpf(string folder, string name)
        {
            var program = BuiltPrograms.Folder(folder);

            var app = File.ReadAllText(Path.Combine(program, "src", "App.xaml"));
            // Group 1 is the quoted URI, which is lower-cased and given a .baml extension; for
            // example StartupUri="src/MainWindow.xaml" becomes "src/mainwindow.baml", because
            // Assert.Contains compares keys exactly.
            var start = Regex.Match(app, "StartupUri=\"([^\"]+)\"").Groups[1].Value.ToLowerInvariant().Replace(".xaml", ".baml");
            var exe = BuiltPrograms.Load(folder, name);
            var names = new ArrayList();
            using (var reader = new ResourceReader(exe.GetManifestResourceStream(name + ".g.resources")))
                foreach (DictionaryEntry entry in reader)
                    names.Add(entry.Key);

            Assert.Contains(start, names.ToArray());
        }
    }
}
