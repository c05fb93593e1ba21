/*
 * Tests DataTransfer's XMLControl on a temporary file. Each test instance gets a fresh GUID-named
 * path, which Dispose deletes. The tests cover creating the file, loading its three attributes,
 * deleting them, and a file whose root is not Config.
 */
using System;
using System.IO;
using DataTransfer.src;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DataTransfer's settings file. AddXml names WPF's MessageBox, which can't load here, so the
    /// file is written in the form AddXml writes (one Data element under Config).
    /// </summary>
    public class DataTransferSettingsTests : IDisposable
    {
        readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public void Settings_AreCreatedLoadedAndDeleted()
        {
            XMLControl.CreateXMLConfiguration(_path);
            Assert.Null(XMLControl.LoadXmlData(_path));

            File.WriteAllText(_path, "<Config><Data TargetID=\"1001\" FloderPath=\"/tmp/receive\" SaveLogPath=\"/tmp/logs\" /></Config>");
            // Called on a file that already holds a Data element, CreateXMLConfiguration keeps it,
            // as the three loads below show.
            XMLControl.CreateXMLConfiguration(_path);
            Assert.Equal("1001", XMLControl.LoadXmlData(_path));
            Assert.Equal("/tmp/receive", XMLControl.LoadXmlFloderPath(_path));
            Assert.Equal("/tmp/logs", XMLControl.LoadXmlSaveLogPath(_path));

            XMLControl.DelectXML(_path);
            // After DelectXML the path loads give null, just as on a newly created file.
            Assert.Null(XMLControl.LoadXmlFloderPath(_path));
            Assert.Null(XMLControl.LoadXmlSaveLogPath(_path));
        }

        [Fact]
        public void Settings_WithoutTheConfigElement_FailToLoad_AndDeleteLeavesThemAlone()
        {
            File.WriteAllText(_path, "<Other />");

            // Without a Config element, LoadXmlData throws NullReferenceException instead of
            // returning null, while DelectXML leaves the file's text untouched.
            Assert.Throws<NullReferenceException>(() => XMLControl.LoadXmlData(_path));
            XMLControl.DelectXML(_path);
            Assert.Equal("<Other />", File.ReadAllText(_path));
        }
    }
}
