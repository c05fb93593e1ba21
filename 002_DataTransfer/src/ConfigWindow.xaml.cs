using System.Windows;

using DataTransfer.src;

namespace DataTransfer
{
    /// <summary>
    /// Edits the receive folder and the log folder; OK stores them with the target ID in the XML.
    /// </summary>
    public partial class ConfigWindow : Window
    {
        public ConfigWindow()
        {
            InitializeComponent();
            textbox_FloderPath.Text = SomeMethods.FloderPath;
            textbox_SaveLogPath.Text = SomeMethods.SaveLogPath;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            SomeMethods.FloderPath = textbox_FloderPath.Text;
            SomeMethods.SaveLogPath = textbox_SaveLogPath.Text;
            XMLControl.DelectXML(SomeMethods.RadioInfoXmlPath);
            XMLControl.AddXml(SomeMethods.RadioInfoXmlPath, SomeMethods.TargetID, SomeMethods.FloderPath, SomeMethods.SaveLogPath);
            Close();
        }
    }
}
