/*
 * Loads, edits and saves two key=value files in the setup folder: RENTANIXCore.ini holds port
 * numbers for a mobile radio and two repeater ports, and MailConfiguration.ini holds mail settings
 * and the telemetry log path. Each file is parsed into static configuration objects until one load
 * succeeds. After that, every window opening deep-clones those objects into copies, and the grids
 * bind to the copies, so edits touch only them. OK validates the copies, writes both files and
 * makes the copies the new static objects, while Cancel or the close image drops them. The other
 * handlers switch between the common and mail tabs and between the radio and repeater port views.
 */
using Telemetry.src;
using DataTransfer.src;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using System.Text;
using System.Linq;
using Microsoft.Win32;

namespace Telemetry
{
    /// <summary>
    /// ConfigWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConfigWindow : Window
    {
        /// <summary>
        /// Static load flags, so a file is read only until a load completes without an exception;
        /// later windows clone what is already in memory.
        /// </summary>
        private static bool isLoadCommonPortConfig = false;
        private static bool isLoadMailConfig = false;
        /// <summary>
        /// Public and static, so the current mail settings outlive this window; btnOK_Click
        /// replaces the reference with the edited copy.
        /// </summary>
        public static MailConfiguration MailConfig = new MailConfiguration();
        private static PortConfiguration _radioConfig = new PortConfiguration();
        private static PortConfiguration _repeaterPort1Config = new PortConfiguration();
        /// <summary>
        /// Static like the configs above, yet it is reassigned to a fresh clone in
        /// LoadPortConfiguragion each time a window opens, so it acts as this window's editable
        /// repeater port 1 copy.
        /// </summary>
        private static PortConfiguration _copyRepeaterPort1Config = new PortConfiguration();
        private static PortConfiguration _repeaterPort2Config = new PortConfiguration();

        /// <summary>
        /// Selection state for the two tab images and the two radio images; both start true, so the
        /// common tab and the mobile radio view count as selected at first.
        /// </summary>
        private bool isCommonSelected = true;
        private bool isRadioConfigSelected = true;
        /// <summary>
        /// Per-window editable copies bound to the grids. If a load fails before cloning, they stay
        /// as the empty objects made here.
        /// </summary>
        MailConfiguration _copyMailConfig = new MailConfiguration();
        PortConfiguration _copyRadioConfig = new PortConfiguration();
        PortConfiguration _copyRepeaterPort2Config = new PortConfiguration();
        public ConfigWindow()
        {
            try
            {
                InitializeComponent();
                // The window opens with the main window's size and position.
                this.Width = MainWindow.MainWindowWidth;
                this.Height = MainWindow.MainWindowHeight;
                this.Top = MainWindow.MainWindowTop;
                this.Left = MainWindow.MainWindowLeft;
                // Ports must be loaded and cloned before the DataContext assignments below, or the
                // grids would bind to the empty field-initializer objects.
                this.LoadPortConfiguragion();

                this.LoadMailConfiguragion();
                // An empty or missing TelemetryLogPath falls back to TelemetryLog.csv under SetupPath.
                if (string.IsNullOrEmpty(MailConfig.SaveLogFilePath))
                {
                    MailConfig.SaveLogFilePath = SomeMethods.SetupPath + "TelemetryLog.csv";
                    // The fallback is also put in the copy, because the clone was made before this
                    // default was set.
                    _copyMailConfig.SaveLogFilePath = MailConfig.SaveLogFilePath;
                }
                this.textBoxLogSavePath.Text = MailConfig.SaveLogFilePath;

                MainWindow.LogSavePath = MailConfig.SaveLogFilePath;
                // Keeps everything before the last backslash, e.g. "C:\App\TelemetryLog.csv" gives
                // "C:\App". A path with no backslash makes LastIndexOf return -1, Remove throws,
                // and the catch below skips the rest of the set-up.
                MainWindow.LogFolderPath = MailConfig.SaveLogFilePath.Remove(MailConfig.SaveLogFilePath.LastIndexOf('\\'));

                // Called directly to put the port area into the mobile radio view. Since
                // isRadioConfigSelected starts true, no images change; it only hides the RTP row
                // and the second grid.
                this.BtnRadio_Click(null, null);
              
                GridPort1.DataContext = _copyRadioConfig;
                this.mailConfigGrid.DataContext = this._copyMailConfig;
                // PasswordBox.Password cannot be data-bound, so the value is pushed in here and
                // read back by hand in btnOK_Click.
                this.textBoxPassword.Password = this._copyMailConfig.Password;
             
            }
            catch (Exception e)
            {
                // Errors are logged, and the window stays open in whatever state it reached.
                SomeMethods.WriiteErrorLog(this.Name + ".ConfigWindow()    " + e.ToString());
            }
        }

        /// <summary>
        /// Reads "key=value" lines from RENTANIXCore.ini into the static radio and repeater configs,
        /// then makes the editable copies.
        /// </summary>
        private void LoadPortConfiguragion()
        {
            try
            {
                if (!isLoadCommonPortConfig)
                {
                    // A missing file throws here. The catch then skips the cloning and leaves the
                    // flag false, so the next window tries again.
                    using (StreamReader sr = new StreamReader(SomeMethods.SetupPath + "RENTANIXCore.ini"))
                    {
                        string line = "";
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains('='))
                            {
                                // Split has no limit, so only the text between the first and
                                // second '=' is parsed; "RRS Port=4001" gives key "RRS Port" and
                                // 4001. Lines whose value is not an integer are skipped.
                                string[] sArray = line.Split('=');
                                int port;
                                if (int.TryParse(sArray[1], out port))
                                {
                                    // Keys must match the case labels exactly, spaces included. If
                                    // a key appears twice, the later line wins.
                                    this.FillPortConfiguration(sArray[0], port);
                                }
                              
                            }
                        }
                    }
                }
                // Clones are made on every opening, even when the file was not read, so each
                // window edits fresh copies of the last saved values.
                _copyRadioConfig = ConfigWindow._radioConfig.DeepClone();
                _copyRepeaterPort1Config = _repeaterPort1Config.DeepClone();
                _copyRepeaterPort2Config = _repeaterPort2Config.DeepClone();
                // Set only after the read and the clones complete without an exception.
                isLoadCommonPortConfig = true;
            }
            catch (Exception e)
            {
                SomeMethods.WriiteErrorLog(this.Name + ".LoadPortConfiguragion()    " + e.ToString());
            }
        }

        /// <summary>
        /// Maps an RENTANIXCore.ini key to a port field. A plain name belongs to the mobile radio and a
        /// 1 or 2 suffix to a repeater port; unknown keys are ignored.
        /// </summary>
        private void FillPortConfiguration(string name, int value)
        {
            switch (name)
            {
                case "RRS Port":
                    ConfigWindow._radioConfig.RRSPort = value;
                    break;
                case "LP Port":
                    ConfigWindow._radioConfig.LPPort = value;
                    break;
                case "TMP Port":
                    ConfigWindow._radioConfig.TMPPort = value;
                    break;
                case "RCP Port":
                    ConfigWindow._radioConfig.RCPPort = value;
                    break;
                case "TP Port":
                    ConfigWindow._radioConfig.TPPort = value;
                    break;
                case "DTP Port":
                    ConfigWindow._radioConfig.DTPPort = value;
                    break;
                case "Self_Define Data Port":
                    ConfigWindow._radioConfig.SelfDefineDataPort = value;
                    break;
                case "RRS Port1":
                    ConfigWindow._repeaterPort1Config.RRSPort = value;
                    break;
                case "LP Port1":
                    ConfigWindow._repeaterPort1Config.LPPort = value;
                    break;
                case "TMP Port1":
                    ConfigWindow._repeaterPort1Config.TMPPort = value;
                    break;
                case "RCP Port1":
                    ConfigWindow._repeaterPort1Config.RCPPort = value;
                    break;
                case "TP Port1":
                    ConfigWindow._repeaterPort1Config.TPPort = value;
                    break;
                case "DTP Port1":
                    ConfigWindow._repeaterPort1Config.DTPPort = value;
                    break;
                case "Self_Define Data Port1":
                    ConfigWindow._repeaterPort1Config.SelfDefineDataPort = value;
                    break;
                case "RTP Port1":
                    ConfigWindow._repeaterPort1Config.RTPPort = value;
                    break;

                case "RRS Port2":
                    ConfigWindow._repeaterPort2Config.RRSPort = value;
                    break;
                case "LP Port2":
                    ConfigWindow._repeaterPort2Config.LPPort = value;
                    break;
                case "TMP Port2":
                    ConfigWindow._repeaterPort2Config.TMPPort = value;
                    break;
                case "RCP Port2":
                    ConfigWindow._repeaterPort2Config.RCPPort = value;
                    break;
                case "TP Port2":
                    ConfigWindow._repeaterPort2Config.TPPort = value;
                    break;
                case "DTP Port2":
                    ConfigWindow._repeaterPort2Config.DTPPort = value;
                    break;
                case "Self_Define Data Port2":
                    ConfigWindow._repeaterPort2Config.SelfDefineDataPort = value;
                    break;
                case "RTP Port2":
                    ConfigWindow._repeaterPort2Config.RTPPort = value;
                    break;
            }
        }
        public void LoadMailConfiguragion()
        {
            try
            {
                // Same read-once rule as the port file, with its own flag.
                if (!isLoadMailConfig)
                {
                    using (StreamReader sr = new StreamReader(SomeMethods.SetupPath + "MailConfiguration.ini"))
                    {
                        string line = "";
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains('='))
                            {
                                // The limit of 2 keeps any further '=' in the value, e.g.
                                // "Password=a=b" gives "a=b".
                                string[] sArray = line.Split(new char[] { '=' }, 2);
                                this.FillMailConfiguration(sArray[0], sArray[1]);
                            }
                        }
                    }
                }
                // Rebuilds the recipient list from the ToMail fields each time, before the copy is
                // made.
                MailConfigToAddresses();
                _copyMailConfig = MailConfig.DeepClone();

                isLoadMailConfig = true;
            }
            catch (Exception e)
            {
                SomeMethods.WriiteErrorLog(this.Name + ".LoadMailConfiguragion()    " + e.ToString());
            }
        }
        private void FillMailConfiguration(string name, string value)
        {
            // Unknown keys are ignored, and a key that appears twice takes its last value.
            switch (name)
            {

                case "TelemetryLogPath":
                    MailConfig.SaveLogFilePath = value;
                    break;
                case "MailServer":
                    MailConfig.MailServer = value;
                    break;
                case "MailPort":
                    // A MailPort that is not an unsigned integer is skipped, and the port keeps its
                    // existing value, as in LoadPortConfiguragion.
                    uint mailPort;
                    if (uint.TryParse(value, out mailPort))
                    {
                        MailConfig.MailPort = mailPort;
                    }
                    break;
                case "MailFrom":
                    MailConfig.MailFrom = value;
                    break;
                case "Password":
                    MailConfig.Password = value;
                    break;
                case "Subject":
                    MailConfig.Subject = value;
                    break;
                case "ToMail1":
                    MailConfig.ToMail1 = value;
                    break;
                case "ToMail2":
                    MailConfig.ToMail2 = value;
                    break;
                case "ToMail3":
                    MailConfig.ToMail3 = value;
                    break;
                case "ToMail4":
                    MailConfig.ToMail4 = value;
                    break;
                case "ToMail5":
                    MailConfig.ToMail5 = value;
                    break;
            }
        }
        private void btnSelectSavePath_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog result is not checked. A cancelled dialog leaves FileName empty, so
                // the path stays as it was.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Select File Path";
                sfd.DefaultExt = "csv";
                sfd.Filter = "csv file|*.csv";
                sfd.ShowDialog();
                if (sfd.FileName != "")
                {
                    textBoxLogSavePath.Text = sfd.FileName;
                    // Only the copy changes; the saved path is updated when OK is pressed.
                    _copyMailConfig.SaveLogFilePath = sfd.FileName;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Please select file path and try again!", "Warning");
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The radio copy, the two repeater copies and the mail copy are checked here. The
                // first error found shows a message, and nothing is written.
                if (_copyRadioConfig.PortConfigHasError)
                {
                    System.Windows.MessageBox.Show("Port 1 input is not correct,please check it again");
                    return;
                }
                if (_copyRepeaterPort1Config.PortConfigHasError)
                {
                    System.Windows.MessageBox.Show("Port 1 input is not correct,please check it again");
                    return;
                }
                if (_copyRepeaterPort2Config.PortConfigHasError)
                {
                    System.Windows.MessageBox.Show("Port 2 input is not correct,please check it again");
                    return;
                }
                if (_copyMailConfig.MailConfigHasError)
                {
                    System.Windows.MessageBox.Show("Mail Port input is not correct,please check it again");
                    return;
                }

                // Ports are written before the password is pulled from the PasswordBox, and the
                // mail file is written after, so the mail file gets the typed password.
                WritePortConfiguragion();
                // Needed because the PasswordBox is not bound; without it, the file would get the
                // password loaded at opening.
                _copyMailConfig.Password = textBoxPassword.Password;
                WriteMailConfiguragion();
              
                // Each write method catches and logs its own errors, so the steps below still run
                // after a failed write.
                MainWindow.LogSavePath = _copyMailConfig.SaveLogFilePath;


                // The static fields now point at the copies themselves, not clones. The next
                // window's LoadPortConfiguragion clones them again, so the saved state stays apart
                // from new edits.
                _radioConfig = _copyRadioConfig;
                _repeaterPort1Config = _copyRepeaterPort1Config;
                _repeaterPort2Config = _copyRepeaterPort2Config;
                MailConfig = _copyMailConfig;
 
                // Runs on the static MailConfig, which is now the same object as _copyMailConfig.
                MailConfigToAddresses();

                this.Close();
            }
            catch (Exception ex)
            {
                SomeMethods.WriiteErrorLog(this.Name + ".btnOK_Click()    " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds a new recipient list from the five ToMail fields in order, skipping empty
        /// strings. For example, "a", "", "b", "", "" gives ["a", "b"].
        /// </summary>
        private void MailConfigToAddresses()
        {
            MailConfig.ToAddresses = new List<string>();
            if (MailConfig.ToMail1 != "")
            {
                MailConfig.ToAddresses.Add(MailConfig.ToMail1);
            }
            if (MailConfig.ToMail2 != "")
            {
                MailConfig.ToAddresses.Add(MailConfig.ToMail2);
            }
            if (MailConfig.ToMail3 != "")
            {
                MailConfig.ToAddresses.Add(MailConfig.ToMail3);
            }
            if (MailConfig.ToMail4 != "")
            {
                MailConfig.ToAddresses.Add(MailConfig.ToMail4);
            }
            if (MailConfig.ToMail5 != "")
            {
                MailConfig.ToAddresses.Add(MailConfig.ToMail5);
            }
        }

        /// <summary>
        /// Rewrites RENTANIXCore.ini in place. Only values whose keys FillRENTANIXCoreIni knows are
        /// replaced; every other line keeps its text and position.
        /// </summary>
        private void WritePortConfiguragion()
        {
            try
            {
                // The whole file is held in memory, so lines can be changed one by one and written
                // back at once.
                string[] allLines = File.ReadAllLines(SomeMethods.SetupPath + "RENTANIXCore.ini", Encoding.Default);
                for (int i = 0; i < allLines.Length; i++)
                {
                    if (allLines[i] != null && allLines[i].Contains('='))
                    {
                        // The limit of 2 keeps an unknown key's value exactly as it was, since it
                        // is rejoined unchanged below.
                        string[] sArray = allLines[i].Split(new char[] { '=' }, 2);
                        this.FillRENTANIXCoreIni(sArray[0], ref sArray[1]);
                        // A known key is rebuilt in normalized form, e.g. "RRS Port= 4001" becomes
                        // "RRS Port=4001".
                        allLines[i] = sArray[0] + "=" + sArray[1];
                    }
                }
                // Lines are joined with CRLF; no line break is added after the last line.
                string output = string.Join("\r\n", allLines);
                File.WriteAllText(SomeMethods.SetupPath + "RENTANIXCore.ini", output);
            }
            catch (Exception e)
            {
                SomeMethods.WriiteErrorLog(this.Name + ".WritePortConfiguragion()    " + e.ToString());
            }
        }

        /// <summary>
        /// Mirrors FillPortConfiguration and uses the same key names, but reads from the editable
        /// copies. Through ref, value is left as it was for any key not listed.
        /// </summary>
        private void FillRENTANIXCoreIni(string name, ref string value)
        {
            switch (name)
            {
                case "RRS Port":
                    value = this._copyRadioConfig.RRSPort.ToString();
                    break;
                case "LP Port":
                    value = this._copyRadioConfig.LPPort.ToString();
                    break;
                case "TMP Port":
                    value = this._copyRadioConfig.TMPPort.ToString();
                    break;
                case "RCP Port":
                    value = this._copyRadioConfig.RCPPort.ToString();
                    break;
                case "TP Port":
                    value = this._copyRadioConfig.TPPort.ToString();
                    break;
                case "DTP Port":
                    value = this._copyRadioConfig.DTPPort.ToString();
                    break;
                case "Self_Define Data Port":
                    value = this._copyRadioConfig.SelfDefineDataPort.ToString();
                    break;
                case "RRS Port1":
                    value = _copyRepeaterPort1Config.RRSPort.ToString();
                    break;
                case "LP Port1":
                    value = _copyRepeaterPort1Config.LPPort.ToString();
                    break;
                case "TMP Port1":
                    value = _copyRepeaterPort1Config.TMPPort.ToString();
                    break;
                case "RCP Port1":
                    value = _copyRepeaterPort1Config.RCPPort.ToString();
                    break;
                case "TP Port1":
                    value = _copyRepeaterPort1Config.TPPort.ToString();
                    break;
                case "DTP Port1":
                    value = _copyRepeaterPort1Config.DTPPort.ToString();
                    break;
                case "Self_Define Data Port1":
                    value = _copyRepeaterPort1Config.SelfDefineDataPort.ToString();
                    break;
                case "RTP Port1":
                    value = _copyRepeaterPort1Config.RTPPort.ToString();
                    break;

                case "RRS Port2":
                    value = _copyRepeaterPort2Config.RRSPort.ToString();
                    break;
                case "LP Port2":
                    value = this._copyRepeaterPort2Config.LPPort.ToString();
                    break;
                case "TMP Port2":
                    value = this._copyRepeaterPort2Config.TMPPort.ToString();
                    break;
                case "RCP Port2":
                    value = this._copyRepeaterPort2Config.RCPPort.ToString();
                    break;
                case "TP Port2":
                    value = this._copyRepeaterPort2Config.TPPort.ToString();
                    break;
                case "DTP Port2":
                    value = this._copyRepeaterPort2Config.DTPPort.ToString();
                    break;
                case "Self_Define Data Port2":
                    value = this._copyRepeaterPort2Config.SelfDefineDataPort.ToString();
                    break;
                case "RTP Port2":
                    value = this._copyRepeaterPort2Config.RTPPort.ToString();
                    break;
            }
        }
        /// <summary>
        /// Rewrites MailConfiguration.ini as the eleven keys in a fixed order, in the form
        /// FillMailConfiguration reads back. Any other lines in the old file are not kept.
        /// </summary>
        private void WriteMailConfiguragion()
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(SomeMethods.SetupPath + "MailConfiguration.ini"))
                {
                    sw.WriteLine("TelemetryLogPath=" + _copyMailConfig.SaveLogFilePath);
                    sw.WriteLine("MailServer=" + _copyMailConfig.MailServer);
                    // The port is written from the uint field, so it always parses back as an
                    // unsigned integer.
                    sw.WriteLine("MailPort=" + _copyMailConfig.MailPort);
                    sw.WriteLine("MailFrom=" + _copyMailConfig.MailFrom);
                    sw.WriteLine("Password=" + _copyMailConfig.Password);
                    sw.WriteLine("Subject=" + _copyMailConfig.Subject);
                    sw.WriteLine("ToMail1=" + _copyMailConfig.ToMail1);
                    sw.WriteLine("ToMail2=" + _copyMailConfig.ToMail2);
                    sw.WriteLine("ToMail3=" + _copyMailConfig.ToMail3);
                    sw.WriteLine("ToMail4=" + _copyMailConfig.ToMail4);
                    sw.WriteLine("ToMail5=" + _copyMailConfig.ToMail5);
                }
            }
            catch (Exception e)
            {
                SomeMethods.WriiteErrorLog(this.Name + ".WriteMailConfiguragion()    " + e.ToString());
            }
        }
        /// <summary>
        /// Closes without writing anything, so the copies are dropped and the static configs keep
        /// their last saved values.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
           
        }

        /// <summary>
        /// Acts the same as Cancel.
        /// </summary>
        private void ImageCloseWindow_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The image swap runs only when switching from the repeater view. The lines after it run
        /// every time, so this also works as the start-up set-up.
        /// </summary>
        private void BtnRadio_Click(object sender, RoutedEventArgs e)
        {
            if (!isRadioConfigSelected)
            {
                isRadioConfigSelected = true;
                imageRadio.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\mobileradio_s.png", UriKind.RelativeOrAbsolute));
                imageRepeaterRadio.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\repeater_nor.png", UriKind.RelativeOrAbsolute));
            }
            // The mobile radio has no RTP key in RENTANIXCore.ini, so its RTP row is hidden.
            labelRTPPort1.Visibility = Visibility.Hidden;
            textBoxRTPPort1.Visibility = Visibility.Hidden;

            GridPort2.Visibility = Visibility.Hidden;
            // GridPort1 is shared: it shows the radio copy here and repeater port 1 in the
            // repeater view.
            GridPort1.DataContext = _copyRadioConfig;
            
        }

        /// <summary>
        /// Shows both repeater port grids together; port 1 also gets the RTP row, which the radio
        /// view hides.
        /// </summary>
        private void BtnRepeaterRadio_Click(object sender, RoutedEventArgs e)
        {
            if (isRadioConfigSelected)
            {
                isRadioConfigSelected = false;
                imageRadio.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\mobileradio_nor.png", UriKind.RelativeOrAbsolute));
                imageRepeaterRadio.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\repeater_s.png", UriKind.RelativeOrAbsolute));
            }
            labelRTPPort1.Visibility = Visibility.Visible;
            textBoxRTPPort1.Visibility = Visibility.Visible;

            GridPort2.Visibility = Visibility.Visible;

            // Rebinding the grids changes only which copy is edited; values typed into the other
            // view stay in their own copy.
            GridPort1.DataContext = _copyRepeaterPort1Config;
            GridPort2.DataContext = _copyRepeaterPort2Config;
           
        }

        /// <summary>
        /// Blocks the switch to the mail tab while either repeater copy reports a port error, so
        /// the bad value stays on screen.
        /// </summary>
        private void MailConfigurationImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
            if (_copyRepeaterPort1Config.PortConfigHasError)
            {
                System.Windows.MessageBox.Show("Port 1 input is not correct,please check it again");
                return;
            }
            if (_copyRepeaterPort2Config.PortConfigHasError)
            {
                System.Windows.MessageBox.Show("Port 2 input is not correct,please check it again");
                return;
            }
            if (isCommonSelected)
            {
                // The images are swapped only on a real change of tab, so clicking the selected
                // tab just sets the grid visibility again.
                isCommonSelected = false;
                CommonConfigurationImage.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\tab1_nor.png", UriKind.RelativeOrAbsolute));
                MailConfigurationImage.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\tab2_hover.png", UriKind.RelativeOrAbsolute));
            }
            mailConfigGrid.Visibility = Visibility.Visible;
            commonConfigGrid.Visibility = Visibility.Hidden;
        }

        private void CommonConfigurationImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Blocks a return to the common tab while the mail copy reports an error.
            if (_copyMailConfig.MailConfigHasError)
            {
                System.Windows.MessageBox.Show("Mail Port input is not correct,please check it again");
                return;
            }
            if (!isCommonSelected)
            {
                isCommonSelected = true;
                CommonConfigurationImage.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\tab1_hover.png", UriKind.RelativeOrAbsolute));
                MailConfigurationImage.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\tab2_nor.png", UriKind.RelativeOrAbsolute));
            }
            mailConfigGrid.Visibility = Visibility.Hidden;
            commonConfigGrid.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Tab hover effects apply only to the tab that is not selected; the selected tab keeps the
        /// hover image as its selected look.
        /// </summary>
        private void MailConfigurationImage_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isCommonSelected)
            {
                MailConfigurationImage.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\tab2_hover.png", UriKind.RelativeOrAbsolute));
            }
        }

        private void CommonConfigurationImage_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!isCommonSelected)
            {
                CommonConfigurationImage.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\tab1_hover.png", UriKind.RelativeOrAbsolute));
            }
        }

        private void MailConfigurationImage_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isCommonSelected)
            {
                MailConfigurationImage.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\tab2_nor.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Puts back the normal image only when the common tab is not selected, so leaving the
        /// selected tab does not clear its highlight.
        /// </summary>
        private void CommonConfigurationImage_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!isCommonSelected)
            {
                CommonConfigurationImage.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\tab1_nor.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// The radio images use the selected image "_s" as their hover image, and only while that
        /// radio is not selected.
        /// </summary>
        private void imageRadio_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!isRadioConfigSelected)
            {
                imageRadio.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\mobileradio_s.png", UriKind.RelativeOrAbsolute));
            }
        }

        private void imageRepeaterRadio_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isRadioConfigSelected)
            {
                imageRepeaterRadio.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\repeater_s.png", UriKind.RelativeOrAbsolute));
            }
        }

        private void imageRadio_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!isRadioConfigSelected)
            {
                imageRadio.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\mobileradio_nor.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Mirrors imageRadio_MouseLeave: the repeater image is reset only while the mobile radio
        /// is the selected view.
        /// </summary>
        private void imageRepeaterRadio_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isRadioConfigSelected)
            {
                imageRepeaterRadio.Source = new BitmapImage(new Uri(@"ImageSource\popupbox\repeater_nor.png", UriKind.RelativeOrAbsolute));
            }
        }
    }
}
