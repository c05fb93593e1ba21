using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Telemetry's radio list: the main window deletes the selected radio from the radio XML
    /// through XmlControl. The built program is loaded and its XmlControl called. A RadioInfo is
    /// made without its constructor, whose VIO lines are WPF types, and the file is written in the
    /// form AddRadioInfo writes.
    /// </summary>
    public class TelemetryRadioListTests
    {
        [Fact]
        public void DeletingARadio_RemovesOnlyThatRadio_NotOthersWithTheSameAlias()
        {
            var telemetry = BuiltPrograms.Load("003_Telemetry", "Telemetry");
            var radioInfo = telemetry.GetType("Telemetry.src.RadioInfo");
            string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                new XDocument(new XElement("Config",
                    new[] { "1", "2", "3" }.Select(id => new XElement("RadioInfo",
                        new XAttribute("TargetID", id), new XAttribute("TargetAlias", id == "3" ? "Base" : "Truck"),
                        new XAttribute("RadioType", "1"), new XAttribute("IsAdded", "True"),
                        new XAttribute("IsRadioSelected", "False"))))).Save(xml);
                object radio = RuntimeHelpers.GetUninitializedObject(radioInfo);
                radioInfo.GetProperty("TargetId").SetValue(radio, "1");
                radioInfo.GetProperty("TargetAlias").SetValue(radio, "Truck");

                telemetry.GetType("Telemetry.src.XmlControl").GetMethod("DelecteRadioInfo").Invoke(null, new object[] { xml, radio });

                var left = XDocument.Load(xml).Root.Elements("RadioInfo").Select(r => (string)r.Attribute("TargetID"));
                Assert.Equal(new[] { "2", "3" }, left);
            }
            finally
            {
                File.Delete(xml);
            }
        }
    }
}
