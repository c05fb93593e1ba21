/*
 * Keeps a list of radios in an XML file and in two static observable collections. The constructor
 * prepares the log folder and the XML, calls LoadXmlData, and binds the list box to RadioInfoList.
 * Adding checks the trimmed ID and alias, writes the radio to the XML, then appends the same
 * object to both collections. Deleting removes the selected radio from the XML and both
 * collections. The settings button stores the window's size and position in static fields, then
 * opens ConfigWindow as a modal dialog owned by this window.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;

using DataTransfer.src;
using Telemetry.src;

namespace Telemetry
{
    /// <summary>
    /// Lists the radios from the radio XML with their VIO lines, adds and deletes radios, and
    /// opens the settings window.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Static, so these values are shared program-wide and outlive this window; in this file
        /// they are set only in BtnSettings_Click.
        /// </summary>
        public static double MainWindowWidth;
        public static double MainWindowHeight;
        public static double MainWindowTop;
        public static double MainWindowLeft;
        public static string LogSavePath;
        public static string LogFolderPath;
        /// <summary>
        /// Both collections hold the same RadioInfo objects, and the add and delete handlers change
        /// them together; only RadioInfoList is bound to the list box.
        /// </summary>
        public static ObservableCollection<RadioInfo> RadioInfoList = new ObservableCollection<RadioInfo>();
        public static ObservableCollection<RadioInfo> VIOInfoList = new ObservableCollection<RadioInfo>();

        public MainWindow()
        {
            InitializeComponent();
            // SomeMethods.WriiteErrorLog writes into this folder.
            Directory.CreateDirectory(@"C:\ProgramData\RENTANIXLog");
            // The XML configuration is set up before it is loaded, and the list box is bound only
            // after loading.
            XmlControl.CreateXMLConfiguration(SomeMethods.RadioInfoXmlPath);
            XmlControl.LoadXmlData(SomeMethods.RadioInfoXmlPath);
            listBoxRadio.ItemsSource = RadioInfoList;
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            string targetId = textBoxTargetId.Text.Trim();
            string targetAlias = textBoxTargetAlias.Text.Trim();
            // DelecteRadioInfo removes the entries whose ID and alias both match, so both must be
            // given and new for a delete to remove just this radio.
            if (targetId == "" || targetAlias == "" || RadioInfoList.Any(r => r.TargetId == targetId || r.TargetAlias == targetAlias))
            {
                MessageBox.Show("Please input a new radio ID and alias!", "Telemetry");
                return;
            }
            // SelectedIndex 0 gives MobileRadio; 1, or -1 when nothing is selected, gives Radio.
            RadioInfo radio = new RadioInfo(comboBoxRadioType.SelectedIndex == 0 ? RadioTypeEnum.MobileRadio : RadioTypeEnum.Radio);
            radio.TargetId = targetId;
            radio.TargetAlias = targetAlias;
            radio.IsAdded = true;
            XmlControl.AddRadioInfo(SomeMethods.RadioInfoXmlPath, radio);
            RadioInfoList.Add(radio);
            VIOInfoList.Add(radio);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // "as" gives null when nothing is selected, and the click then does nothing.
            RadioInfo radio = listBoxRadio.SelectedItem as RadioInfo;
            if (radio == null)
                return;
            XmlControl.DelecteRadioInfo(SomeMethods.RadioInfoXmlPath, radio);
            RadioInfoList.Remove(radio);
            VIOInfoList.Remove(radio);
        }

        private void BtnSettings_Click(object sender, RoutedEventArgs e)
        {
            MainWindowWidth = ActualWidth;
            MainWindowHeight = ActualHeight;
            MainWindowTop = Top;
            MainWindowLeft = Left;
            ConfigWindow configWindow = new ConfigWindow();
            configWindow.Owner = this;
            configWindow.ShowDialog();
        }
    }
}
