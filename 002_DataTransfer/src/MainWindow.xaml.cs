/*
 * Runs a WPF window that sends or receives one file at a time through the RENTANIX framework's DTP
 * service. Each transfer is listed as a FileResultLog row in the static RadioControlLogList, which
 * is bound to the grid. System-service reports fill _channelList, and Send and Resend use its
 * first channel. A send goes through a transmit request, the peer's answer, 448-byte slices that
 * the peer answers one by one, and then a last-slice exchange; EventHander_DTP drives both sides
 * from those events. Shared fields hold the open streams, byte counters and flags, and two
 * System.Timers timers sample speed and watch for stalled receives.
 */
using System;
using System.IO;
using System.Windows;
using System.Threading;
using DorraRo;
using System.Timers;
using System.Windows.Media;
using DataTransfer.src;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Text;
using System.Diagnostics;
using System.Windows.Threading;

namespace DataTransfer
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Channels reported by the system service, in arrival order. Send and Resend refuse to
        /// start while it is empty, and otherwise use only the channelID of entry 0. The collection
        /// is only changed inside Dispatcher.Invoke.
        /// </summary>
        public static ObservableCollection<Channel> _channelList = new ObservableCollection<Channel>();
        /// <summary>
        /// Device ID from the most recent channel-added report; a delete report does not clear it.
        /// </summary>
        public static uint DispatcherDeviceId = 0;
        public RENTANIXFramework _rentanix = new RENTANIXFramework();
        /// <summary>
        /// Receive-side target file. It is created when an incoming request is accepted, and closed
        /// when that receive succeeds, fails, is stopped or stalls.
        /// </summary>
        public FileStream _fileStreamSave = null;
        /// <summary>
        /// Send-side source file. Send or Resend opens it with FileShare.Read, and it is read 448
        /// bytes per slice until Read returns 0.
        /// </summary>
        public FileStream _fileSteramOpen = null;
        /// <summary>
        /// Exact byte length of the file being sent. The slice-answer branch divides by it for
        /// progress, so Send or Resend must set it before the first slice answer arrives.
        /// </summary>
        public int FileSize = 0;
        /// <summary>
        /// Bytes the current transfer is expected to move: the exact length when sending, or the
        /// announced size times 1024 when receiving (5 KB gives 5120). TransmitSpeed_Tick subtracts
        /// the bytes moved from it to get the remaining time.
        /// </summary>
        public int Transfer_FileLength = 0;
        /// <summary>
        /// Running total of bytes read for sending or written for receiving. It is reset to 0 when
        /// a transfer starts and sampled every 3 seconds by TransmitSpeed_Tick.
        /// </summary>
        public int Transfer_Readbyte = 0;
        /// <summary>
        /// Last sampled rate in bytes per second, kept between ticks and shown on the row.
        /// </summary>
        public int Transfer_Speed = 0;
        public string _filepath = null;
        /// <summary>
        /// False until the first slice of a transfer is handled, so the speed timer is wired and
        /// started once per transfer instead of on every slice.
        /// </summary>
        public bool _IsStart = false;
        /// <summary>
        /// Set by Resend while a send is running. The next slice answer then aborts the send,
        /// closes the source file and clears the flag.
        /// </summary>
        public bool _IsSendStop = false;
        /// <summary>
        /// Receive counterpart of _IsSendStop: the next incoming slice aborts the receive instead
        /// of being written.
        /// </summary>
        public bool _IsReceiveStop = false;
       
        /// <summary>
        /// Receive-side stall watchdog. Once a request is accepted, timer_Tick fires every 3
        /// seconds and compares the current time with _datetime.
        /// </summary>
        System.Timers.Timer _timer = new System.Timers.Timer();
        /// <summary>
        /// Speed sampler for both directions, despite its name. It is started on the first slice of
        /// a send or a receive and closed when that transfer ends.
        /// </summary>
        System.Timers.Timer ReceiveTransmitSpeed_timer = new System.Timers.Timer();
        /// <summary>
        /// Row of the current transfer. The same instance sits in RadioControlLogList, so every
        /// assignment to its fields changes that grid row. SendReceive_Fail and SendReceive_Success
        /// expect it to be non-null.
        /// </summary>
        public FileResultLog _FileResult = null;
        /// <summary>
        /// Time of the last receive activity. The default value (ticks 0) means the watchdog is
        /// idle, and timer_Tick then returns at once.
        /// </summary>
        DateTime _datetime = new DateTime();
        public static MainWindow mainWin;
        /// <summary>
        /// Most recently created popup. Every ShowFailMessage or ConnectionWindow_* call replaces
        /// the reference, so Close on it affects only the newest window.
        /// </summary>
        public ConnectionWindow connetionWindow;
        /// <summary>
        /// Slice count used for the first progress value: length/448+1 when sending (900 bytes
        /// gives 3), or announced bytes/448 when receiving.
        /// </summary>
        public int block = 0;
        /// <summary>
        /// True while a transfer is in progress. EventHander_DTP sets it at the top of every DTP
        /// event and the finishing branches clear it. Send, Export, Resend and window closing all
        /// consult it.
        /// </summary>
        public bool _IsTransmit = false;
        public static string LogSavePath;
        public static string LogFolderPath;
        /// <summary>
        /// Whether the CSV header has been written during this window's lifetime. It is never
        /// reset, so only the first export of a session starts with a header line.
        /// </summary>
        bool _isWriteHeader = false;
        public int _TransmitCount = 0;
        Dictionary<uint, ObservableCollection<uint>> _groupmap = new Dictionary<uint, ObservableCollection<uint>>();
        Dictionary<uint, ObservableCollection<uint>> _radiomap = new Dictionary<uint, ObservableCollection<uint>>();
        ObservableCollection<RENTANIXEvent> _dtpDataList = new ObservableCollection<RENTANIXEvent>();
        /// <summary>
        /// Value returned by SendCommand for the last request made by Send.
        /// </summary>
        public int requestID = 0;
        /// <summary>
        /// Work area captured once when the window is created. Resizing and centring use these
        /// numbers even if the screen changes later.
        /// </summary>
        Rect rc = SystemParameters.WorkArea;
        /// <summary>
        /// True when the window is at its restored size, so the next click on the maximize image
        /// fills the work area.
        /// </summary>
        bool _isMaxSize = true;

        /// <summary>
        /// Static copies of the window's geometry, updated by AdaptWindow, the maximize toggle and
        /// title-bar clicks.
        /// </summary>
        public static double MainWindowWidth;
        public static double MainWindowHeight;
        public static double MainWindowLeft;
        public static double MainWindowTop;

        /// <summary>
        /// Value type, so the entries of _channelList are copies: a field of an entry cannot be
        /// changed in place, and the element has to be replaced instead.
        /// </summary>
        public struct Channel
        {
            public uint channelID { get; set; }
            public uint ip { get; set; }
            public uint deviceID { get; set; }
            public uint soltID { get; set; }
            public ChannelChangedReport.ChannelType channelType { get;set;}
            public bool isPlaySound { get; set; }
        }

        //Common data structure for recieve and send
        public struct RENTANIXEvent
        {
            /// <summary>
            /// Flattened copy of a ServiceEvent made by Event_Conver; each accepted incoming
            /// request is stored as one of these in _dtpDataList.
            /// </summary>
            public uint channelID { get; set; }
            public OptionCode opcode { get; set; }
            public uint remoteIP { get; set; }
            public uint localIP { get; set; }
            public uint requestID { get; set; }
            public StateBase eventData { get; set; }
            public string receiveTime { get; set; }
        }

        //RadioControlLog可以理解为在DataGrid上一条条的日志或者记录
        public static ObservableCollection<FileResultLog> RadioControlLogList = new ObservableCollection<FileResultLog>();

        
        public MainWindow()
        {
            // Order: components (and with them the RENTANIX setup), then window size, static
            // references and grid binding, then the log folder, and last the XML settings.
            InitializeComponent();

            AdaptWindow();

            Init();

            CreateRENTANIXLog();

            //获取xml文件中的目标ID
            XMLControl.CreateXMLConfiguration(SomeMethods.RadioInfoXmlPath);
            // The target ID text box is filled from the XML file, which the previous call creates
            // when it is missing.
            textbox_TargetID.Text = XMLControl.LoadXmlData(SomeMethods.RadioInfoXmlPath);
            // An empty receive folder makes each accepted incoming file ask for a location in a
            // SaveFileDialog. An empty log path sends exports to SomeMethods.SetupPath.
            SomeMethods.FloderPath = XMLControl.LoadXmlFloderPath(SomeMethods.RadioInfoXmlPath);
            SomeMethods.SaveLogPath = XMLControl.LoadXmlSaveLogPath(SomeMethods.RadioInfoXmlPath);
        }

        private void Init()
        {
            // These are the Width and Height that AdaptWindow may have just lowered to fit the
            // work area.
            MainWindowWidth = this.Width;
            MainWindowHeight = this.Height;
            // mainWin gives static access to this instance.
            mainWin = this;
            Data_GridDTP.DataContext = RadioControlLogList;
        }

        //Maxsize,Deoxidize下窗口的改变
        private void ImageMaxWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Sizes are set directly rather than through WindowState. "Maximized" therefore means
            // covering the work area from its top-left corner, and "restored" means a centred
            // 1024x700 window, shrunk to the work area when that is smaller.
            if (_isMaxSize)
            {
                _isMaxSize = false;
                this.ImageMaxWindow.ToolTip = "Deoxidize";
                
                this.Width = rc.Width;
                this.Height = rc.Height;
                this.Left = 0.0;
                this.Top = 0.0;
            }
            else
            {
                _isMaxSize = true;
                this.ImageMaxWindow.ToolTip = "Maximize";
                // Example: a 1366x728 work area restores to Height 700 with Top 14, and to Width
                // 1024 with Left 171.
                if (rc.Height >700)
                {
                    this.Height = 700;                 
                    this.Top = (rc.Height - 700) / 2;
                }
                else
                {
                    this.Height = rc.Height;
                    this.Top = 0.0;
                }

                if (rc.Width > 1024)
                {
                    this.Width = 1024;
                    this.Left = (rc.Width - 1024) / 2;
                }
                else
                {
                    this.Width = rc.Width;
                    this.Left = 0.0;
                }
                
            }

            // Left and Top are not stored here; they are copied to the statics only after a
            // title-bar click.
            MainWindowWidth = this.Width;
            MainWindowHeight = this.Height;
        }

        //最小化
        private void ImageMinWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        //关闭窗口
        private void CloseWindow_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

       

        //Title 单击和双击的事件
        private void Title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A double-click reuses the maximize handler with null arguments, which that
                // handler never reads.
                if (e.ClickCount == 2)                                  //双击事件
                {
                    this.ImageMaxWindow_MouseLeftButtonDown(null, null);//执行MaxWindow的动作
                }
                else                                                    //单击
                {
                    // DragMove returns when the mouse button is released, so the Left and Top read
                    // below are the final position. It throws when the left button is not down,
                    // and the catch reports that.
                    this.DragMove();                                    //窗口的移动 ，在主程序中用DragMove()
                }

                MainWindowLeft = this.Left;
                MainWindowTop = this.Top;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void AdaptWindow()
        {
            //窗口自适应计算方式，若屏幕分辨率比程序分辨率低则使程序窗口与屏幕分辨率一致
            //否则居中
            if (rc.Width < 1024)
            {
                // The window is shrunk only when the work area is smaller than 1024x700 in that
                // dimension; otherwise its designed size stays.
                this.Width = rc.Width;
            }
            if (rc.Height < 700)
            {
                this.Height = rc.Height;
            }
            
            // The centred position goes only into MainWindowLeft and MainWindowTop; this method
            // does not move the window. Example: a 1920x1040 work area gives Top 170 and Left 448.
            if (rc.Height > 700)
            {

                MainWindowTop = (rc.Height - 700) / 2;
            }
            else
            {
                MainWindowTop = 0.0;
            }

            if (rc.Width > 1024)
            {
                MainWindowLeft = (rc.Width - 1024) / 2;
            }
            else
            {
                MainWindowLeft = 0.0;
            }
        }

        /// <summary>
        /// Copies the service event into an RENTANIXEvent and stamps it with the local receive time.
        /// </summary>
        private RENTANIXEvent Event_Conver(ServiceEvent events)
        {
            RENTANIXEvent s_RENTANIXEvent = new RENTANIXEvent();
            s_RENTANIXEvent.channelID = events._channelID;
            s_RENTANIXEvent.opcode = events._opcode;
            s_RENTANIXEvent.remoteIP = events._remoteIP;
            s_RENTANIXEvent.localIP = events._localIP;
            s_RENTANIXEvent.requestID = events._requestID;
            s_RENTANIXEvent.eventData = events._eventData;
            // DateTime.Now.ToString() uses the current culture's general date and time format.
            s_RENTANIXEvent.receiveTime = System.DateTime.Now.ToString();
            return s_RENTANIXEvent;
        }

        /// <summary>
        /// Wired to the window's Initialized event, which fires during InitializeComponent. The RENTANIX
        /// is therefore set up before AdaptWindow and Init run in the constructor.
        /// </summary>
        public void RENTANIX_Initialized(object sender, EventArgs e)
        {
            // The framework is initialized before any service is fetched from it.
            _rentanix.Initialize();

            ServiceBase dTPService = _rentanix.GetService(ServiceType.DTP);
            // A missing DTP service leaves no handler registered, so no transfer events reach
            // EventHander_DTP.
            if (dTPService != null)
            {
                try
                {
                    dTPService.Register(new RENTANIXEventHandler(EventHander_DTP));
                    // Both DTP timeouts receive the same value, 15000. Exceptions from
                    // registration or from setting the timeouts are swallowed, and the window
                    // keeps running without them.
                    dTPService.SetTimeOut(15000, TimeoutType.RECEIVE_STATUS_FROM_DISPATCHER_STATION);
                    dTPService.SetTimeOut(15000, TimeoutType.RECEIVE_ACK_FROM_TARGET_RADIO);
                   
                }
                catch (Exception ex)
                {
                }
            }

            ServiceBase _sysService = _rentanix.GetService(ServiceType.SYSTEM);
            if (_sysService != null)
            {
                try
                {
                    _sysService.Register(new RENTANIXEventHandler(EventHandler_SYS));
                }
                catch (Exception ex)
                {
                }
            }




            // ItemsSource points at the same collection that Init set as the grid's DataContext.
            Data_GridDTP.ItemsSource = RadioControlLogList;
        }

       
        private void EventHandler_SYS(EventBase e)
        {
            try
            {
                // Events that are not ServiceEvents, or whose data is not a ChannelChangedReport,
                // are ignored.
                ServiceEvent evt = e as ServiceEvent;
                if (evt == null)
                    return;

                ChannelChangedReport msg = evt._eventData as ChannelChangedReport;
                if (msg == null)
                    return;

                if (msg._isDelete)
                {
                    // Dispatcher.Invoke runs the removal synchronously, so the captured i still
                    // holds the matched index when RemoveAt executes.
                    for (int i = 0; i < _channelList.Count; i++)
                    {
                        if (msg._channelID == _channelList[i].channelID)
                        {
                            Dispatcher.Invoke(DispatcherPriority.Normal,
                               new Action(() =>
                               {
                                   _channelList.RemoveAt(i);
                                   ImageConnectStatus.Source = new BitmapImage(new Uri(SomeMethods.DisconnectionImage, UriKind.RelativeOrAbsolute));
                                   labelConnectStatus.Content = "Waiting for device connect...";
                                   labelConnectStatus.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 210, 87));
                               })
                               );
                        }
                    }
                }
                else
                {
                    // Each added report appends a new entry. Because Send uses entry 0, the oldest
                    // channel still present is the one used for transfers.
                    Channel channel = new Channel();
                    channel.channelID = msg._channelID;
                    channel.deviceID = msg._deviceID;
                    channel.ip = msg._channelIP;
                    channel.soltID = msg._soltID;
                    channel.channelType = msg._channelType;
                    // DispatcherDeviceId is written on the calling thread, before the UI update.
                    DispatcherDeviceId = channel.deviceID;

                    Dispatcher.Invoke(DispatcherPriority.Normal,
                        new Action(() =>
                        {
                            _channelList.Add(channel);
                            ImageConnectStatus.Source = new BitmapImage(new Uri(SomeMethods.ConnectionImage, UriKind.RelativeOrAbsolute));
                            // The status label shows the device ID of the most recently added
                            // channel.
                            labelConnectStatus.Content = channel.deviceID;
                            labelConnectStatus.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                            _rentanix.SetHeardBeatInterval(channel.channelID, 0);
                        })
                        );
                }
            }
            catch (Exception ex)
            {
                // Any exception in this handler is shown as a message box whose text starts with
                // "System!".
                MessageBox.Show("System!" + ex.Message, "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Handles every data-transfer event from the RENTANIX service, for both sending and receiving.
        /// Only one transfer runs at a time, and its state lives in the shared fields (_FileResult,
        /// the two file streams, Transfer_Readbyte, the timers). UI objects are only touched
        /// through Dispatcher.Invoke. Every branch that ends a transfer must reset _IsTransmit,
        /// _TransmitCount and _lastSampleReadbyte, and must mark _FileResult as succeeded or failed.
        /// Otherwise Send and Export stay blocked and the next speed sample starts from a stale
        /// baseline.
        /// </summary>
        public void EventHander_DTP(EventBase e)
        {
            try
            {
                // Set before the event is even inspected. An event that no branch handles
                // therefore still marks a transfer as running until some later branch clears the
                // flag.
                _IsTransmit = true;
                ServiceEvent serviceEvent = e as ServiceEvent;
                if (serviceEvent == null)
                    return;

                switch (serviceEvent._opcode)
                {
                    case OptionCode.DTP_TRANSMIT_REQUEST:                                                    //接收请求
                        {
                            // May be null. The ANSWER_OR_REPORT branch reads it with ?. for the
                            // prompt and checks it only after the user has answered.
                            DataTransmitRequestData recvEvent = serviceEvent._eventData as DataTransmitRequestData;

                            // An incoming transmit request is acted on only while _TransmitCount is 0.
                            // Send and Resend raise it to 1, and every path that finishes or
                            // aborts a transfer puts it back to 0. The send status of our own
                            // request is always handled.
                            if (_TransmitCount == 0 || serviceEvent._msgType == ServiceEvent.MessageType.SEND_STATUS)
                            {
                                // Once the count is raised, further incoming requests fail the
                                // check above until a finishing branch resets it.
                                _TransmitCount++;
                                // A SEND_STATUS here reports the result of our own
                                // DTP_TRANSMIT_REQUEST. Any non-zero result closes the
                                // "connecting" window and marks the new log row as failed.
                                if (serviceEvent._msgType == ServiceEvent.MessageType.SEND_STATUS)              //2008XX,无人应答处理
                                {
                                    if (serviceEvent._eventData._result != 0)
                                    {
                                        // SendErrorHandle resets the count, marks the row failed,
                                        // closes the source file and clears _IsTransmit.
                                        SendErrorHandle();

                                        Dispatcher.Invoke(DispatcherPriority.Normal,
                                         new Action(() =>
                                         {
                                             connetionWindow.Close();
                                             // Send has already added the row, so the Contains
                                             // check keeps it from appearing twice.
                                             if (!RadioControlLogList.Contains(_FileResult))
                                                 RadioControlLogList.Add(_FileResult);
                                             // The connecting popup is closed first and then
                                             // replaced by the fail popup.
                                             ConnectionWindow_Fail();
                                         })
                                       );
                                    }
                                }
                                else if (serviceEvent._msgType == ServiceEvent.MessageType.ANSWER_OR_REPORT)      //2008XX,接收到请求指示，界面显示
                                {
                                    // The target ID shown is the low 24 bits of the remote IP; for
                                    // example, 0x0A001234 gives 0x001234, which is shown as 4660.
                                    SomeMethods.Label_Conetent = "Ready to transmit?" + "\n" + "File Name:  " + recvEvent?._fileName + "\n" + "Traget ID:   " + (serviceEvent._remoteIP & 0xFFFFFF).ToString();
                                    Dispatcher.Invoke(DispatcherPriority.Normal,
                                       new Action(() =>
                                       {
                                           MessageBoxShow messgeboxshow = new MessageBoxShow();
                                           messgeboxshow.Owner = this;
                                           messgeboxshow.Topmost = true;
                                           // ShowDialog blocks inside Invoke, so this thread waits
                                           // for the user. SomeMethods.Result is read only after
                                           // the dialog closes.
                                           messgeboxshow.ShowDialog();
                                       })
                                    );

                                    //true为接收请求，false或者进入默认值处理为拒绝请求
                                    if (SomeMethods.Result)                                                 //2008XX，此处结果判断，确认是否应答
                                    {
                                        // Cleared at once so that a leftover true cannot accept
                                        // the next request without asking.
                                        SomeMethods.Result = false;

                                        if (recvEvent == null)
                                        {

                                            Dispatcher.Invoke(DispatcherPriority.Normal,
                                              new Action(() =>
                                              {
                                                  ShowFailMessage("Time Out! Please try again!");//如果为NULL的话，说明接收时间超时，界面提示用户重发
                                              })
                                            );
                                            // No answer goes to the peer in this case, and the
                                            // counters are reset so that a new request can be
                                            // accepted.
                                            _IsTransmit = false;
                                            _TransmitCount = 0;
                                        }
                                        else                                                                //2008XX，接收，文件存储到固定文件夹或者选择文件夹
                                        {
                                            // The row is created before the save location is
                                            // settled. If the user declines below, the row is
                                            // never added to the grid.
                                            _FileResult = new FileResultLog();
                                            if(SomeMethods.FloderPath == null || SomeMethods.FloderPath == "")
                                            {
                                                SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
                                                saveDialog.Title = "DataTransger FileSave";
                                                // The sender's name is cut to its last path
                                                // component for the dialog's default file name and
                                                // extension.
                                                saveDialog.DefaultExt = Path.GetExtension(recvEvent._fileName);
                                                saveDialog.FileName = Path.GetFileName(recvEvent._fileName);
                                                if (saveDialog.ShowDialog() != true)                             //存储对话框弹出处理，中途取消发送
                                                {
                                                    // Answer result 1 declines the request. Every
                                                    // decline path here sends 1, and the accept path
                                                    // sends 0.
                                                    var answer = new DataTransmitAnswerRequest(1, serviceEvent._remoteIP);//2008XX  传送应答,长度和请求不一样？
                                                    _rentanix.GetService(ServiceType.DTP).SendCommand(answer, OptionCode.DTP_TRANSMIT_ANSWER, serviceEvent._channelID);

                                                    _IsTransmit = false;
                                                    _TransmitCount = 0;
                                                    // break leaves the switch, skipping the accept steps
                                                    // below.
                                                    break;
                                                }
                                                _fileStreamSave = File.Create(saveDialog.FileName);
                                                _filepath = saveDialog.FileName;
                                            }
                                            else
                                            {
                                                if (!Directory.Exists(SomeMethods.FloderPath))                        //当文件夹不存在的时候创建文件夹
                                                {
                                                    Directory.CreateDirectory(SomeMethods.FloderPath);
                                                }
                                                // Only the last path component of the sender's name
                                                // is used, so a name such as "dir\sub\a.txt" becomes
                                                // "a.txt" inside the receive folder.
                                                string receivedName = Path.GetFileName(recvEvent._fileName);
                                                _filepath = SomeMethods.FloderPath + '\\' + receivedName;
                                                // Names that would not give a file in the folder
                                                // (empty, "." or "..") are declined, and so is an
                                                // existing file that the user chooses not to
                                                // overwrite.
                                                if (receivedName == "" || receivedName == "." || receivedName == ".." ||
                                                    (File.Exists(_filepath) && MessageBoxResult.No == MessageBox.Show("File already exists,whether overwrite?", "DataTransfer", MessageBoxButton.YesNo, MessageBoxImage.Question)))
                                                {
                                                    DataTransmitAnswerRequest answer = new DataTransmitAnswerRequest(1, serviceEvent._remoteIP);//2008XX  传送应答,长度和请求不一样？
                                                    _rentanix.GetService(ServiceType.DTP).SendCommand(answer, OptionCode.DTP_TRANSMIT_ANSWER, serviceEvent._channelID);

                                                    _IsTransmit = false;
                                                    _TransmitCount = 0;
                                                    break;
                                                }
                                                // File.Create truncates an existing file, which is
                                                // why the overwrite question comes first.
                                                _fileStreamSave = File.Create(_filepath);
                                            }


                                            Dispatcher.Invoke(DispatcherPriority.Normal,
                                                new Action(() =>
                                                {
                                                    // Accepted requests are kept as RENTANIXEvent
                                                    // copies, added on the UI thread.
                                                    _dtpDataList.Add(Event_Conver(serviceEvent));
                                                })
                                              );

                                            // The accept answer goes out only after the target
                                            // file is open, so the first slice has a stream to
                                            // write to.
                                            DataTransmitAnswerRequest _answer = new DataTransmitAnswerRequest(0, serviceEvent._remoteIP);//2008XX  传送应答,长度和请求不一样？
                                            _rentanix.GetService(ServiceType.DTP).SendCommand(_answer, OptionCode.DTP_TRANSMIT_ANSWER, serviceEvent._channelID);

                                            // _datetime gives the watchdog its first baseline, and
                                            // _IsStart = false lets the first slice start the
                                            // speed timer.
                                            _datetime = DateTime.Now;
                                            _IsStart = false;

                                            // Removing the handler before adding it keeps exactly
                                            // one timer_Tick subscription, however many transfers
                                            // reuse the timer.
                                            _timer.Elapsed -= new ElapsedEventHandler(timer_Tick);
                                            _timer.Elapsed += new ElapsedEventHandler(timer_Tick);
                                            _timer.Interval = 3000;
                                            _timer.Enabled = true;


                                            // The expected length comes from the announced
                                            // kilobyte count: 5 KB gives 5120 bytes, and block =
                                            // 5120 / 448 = 11.
                                            Transfer_FileLength = recvEvent._fileSize * 1024;
                                            Transfer_Readbyte = 0;
                                            block = Transfer_FileLength / 448;

                                            // Row fields are set on the UI thread, and the
                                            // finished row is then added to the grid.
                                            Dispatcher.Invoke(DispatcherPriority.Normal,
                                               new Action(() =>
                                               {
                                                   _FileResult._targetID = (serviceEvent._remoteIP & 0xFFFFFF).ToString();
                                                   _FileResult._fileSize = recvEvent._fileSize.ToString() + "KB";
                                                   _FileResult._fileName = recvEvent._fileName;
                                                   _FileResult._filePath = this._filepath;
                                                   _FileResult._dateTime = DateTime.Now.ToString();
                                                   _FileResult._type = SomeMethods.Type_Receive;
                                                   _FileResult._progressValue = 0;
                                                   _FileResult._percent = "0%";
                                                   _FileResult._result = SomeMethods.Result_SendImage_nor;
                                                   _FileResult._result_over = SomeMethods.Reslut_SendImage_over;
                                                   _FileResult._result_press = SomeMethods.Reslut_SendImage_press;
                                               })
                                             );

                                            Dispatcher.Invoke(DispatcherPriority.Normal,
                                               new Action(() =>
                                               {
                                                   RadioControlLogList.Add(_FileResult);
                                               })
                                            );
                                        }

                                    }
                                    else                                                                      //2008XX，应答消息，不继续传输
                                    {
                                        DataTransmitAnswerRequest answer = new DataTransmitAnswerRequest(1, serviceEvent._remoteIP);//2008XX  传送应答,长度和请求不一样？
                                        _rentanix.GetService(ServiceType.DTP).SendCommand(answer, OptionCode.DTP_TRANSMIT_ANSWER, serviceEvent._channelID);

                                        _IsTransmit = false;
                                        _TransmitCount = 0;
                                    }
                                }
                            }
                            break;
                        }

                    // On the receiving side, a SEND_STATUS reports whether our DTP_TRANSMIT_ANSWER was
                    // delivered. On the sending side, an ANSWER_OR_REPORT carries the peer's decision.
                    case OptionCode.DTP_TRANSMIT_ANSWER:                                                     //本端回复
                        if (serviceEvent._msgType == ServiceEvent.MessageType.SEND_STATUS)             //2008XX,超过时延，发送无回复，应答消息处理
                        {
                            // Receiving side: our accept did not reach the peer, so the watchdog
                            // is closed, the row fails and the target file is closed.
                            if (serviceEvent._eventData._result != 0)
                            {
                                _TransmitCount = 0;
                                _timer.Close();
                                SendReceive_Fail();

                                _fileStreamSave.Close();        //打开文件关闭        
                                _IsTransmit = false;
                                System.Windows.MessageBox.Show("Send DTP_TRANSMIT_ANSWER Failed!", "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                            else
                            {
                                // Delivered: _IsTransmit is cleared here and set again by the next
                                // slice event.
                                _IsTransmit = false;
                            }
                        }
                        else if (serviceEvent._msgType == ServiceEvent.MessageType.ANSWER_OR_REPORT)     //2008XX，接收应答消息，结果判断处理
                        {
                            // Sending side: result 1 matches the decline value sent by the
                            // receiving branches above.
                            if (serviceEvent._eventData._result == 0x01)                           //本端拒绝
                            {
                                SendErrorHandle();
                                Dispatcher.Invoke(DispatcherPriority.Normal,
                                  new Action(() =>
                                  {
                                      connetionWindow.Close();
                                      ShowFailMessage("Transmition Refused!");
                                  })
                                );
                            }
                            else if (serviceEvent._eventData._result == 253)                         //通道处理
                            {
                                SendErrorHandle();
                                Dispatcher.Invoke(DispatcherPriority.Normal,
                                   new Action(() =>
                                   {
                                       connetionWindow.Close();
                                       ShowFailMessage("Please connect dispatch station!");
                                   })
                                 );
                            }
                            else if (serviceEvent._eventData._result != 0)                          //对端超时处理
                            {
                                SendErrorHandle();
                                Dispatcher.Invoke(DispatcherPriority.Normal,
                                  new Action(() =>
                                  {
                                      connetionWindow.Close();
                                      ShowFailMessage("Time Out! Please try again!");
                                  })
                                );
                            }
                            else                                                                    //无错误，开始发送
                            {
                                // Accepted: the first progress value is 100/block in integer
                                // arithmetic, so a 2000-byte file has block 5 and shows 20%.
                                Dispatcher.Invoke(DispatcherPriority.Normal,
                                   new Action(() =>
                                   {
                                       connetionWindow.Close();

                                       _FileResult._progressValue = 100 / block;
                                       _FileResult._percent = _FileResult._progressValue.ToString() + "%";
                                       _FileResult._result = SomeMethods.Result_SendImage_nor;
                                       _FileResult._result_over = SomeMethods.Reslut_SendImage_over;
                                       _FileResult._result_press = SomeMethods.Reslut_SendImage_press;
                                   })
                                );

                                // Reset so that the first slice answer wires and starts the speed
                                // timer.
                                _IsStart = false;
                                byte[] readBytes = new byte[448];
                                // Read may return fewer than 448 bytes, and the array is resized
                                // to that count. A 300-byte file therefore goes out as one
                                // 300-byte slice numbered 0.
                                int result = _fileSteramOpen.Read(readBytes, 0, 448);
                                Array.Resize(ref readBytes, result);
                                Transfer_Readbyte = Transfer_Readbyte + result;

                                DataSliceTransmitRequest transmit = new DataSliceTransmitRequest(0, readBytes, serviceEvent._remoteIP);
                                _rentanix.GetService(ServiceType.DTP).SendCommand(transmit, OptionCode.DTP_SLICE_TRANSMIT_REQUEST, serviceEvent._channelID);
                            }
                        }
                        break;

                    case OptionCode.DTP_SLICE_TRANSMIT_REQUEST:                                                                            //接收第一个slice数据包
                        if (serviceEvent._msgType == ServiceEvent.MessageType.SEND_STATUS)                                                    //发送slice超时处理
                        {
                            // Sending side: a slice was not delivered, so the speed sampler stops,
                            // the row fails and the source file is closed.
                            if (serviceEvent._eventData._result != 0)
                            {
                                _TransmitCount = 0;
                                _lastSampleReadbyte = 0;
                                ReceiveTransmitSpeed_timer.Close();
                                SendReceive_Fail();

                                _fileSteramOpen.Close();                                                                                    //本端发送一方关闭文件
                                _IsTransmit = false;
                                System.Windows.MessageBox.Show("Send DTP_SLICE_TARNSMIT_REQUEST Fail!", "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        }
                        else if (serviceEvent._msgType == ServiceEvent.MessageType.ANSWER_OR_REPORT)                                              //接收过程处理
                        {
                            // Receiving side with a stop requested through Resend: the slice is
                            // neither answered nor written, the target file is closed and the row
                            // fails.
                            if (_IsReceiveStop == true)
                            {
                                ReceiveTransmitSpeed_timer.Close();
                                _TransmitCount = 0;

                                _fileStreamSave.Close();
                                _lastSampleReadbyte = 0;
                                SendReceive_Fail();
                                _IsReceiveStop = false;

                                _IsTransmit = false;
                                _timer.Close();
                            }
                            else
                            {
                                 DataSliceTransmitData recvEvent = serviceEvent._eventData as DataSliceTransmitData;                        //收到txl发来的slice，写入文件
                                if (recvEvent == null)                                                                                     //接收数据包超时处理
                                {
                                    // This cleanup also closes the watchdog, and it allows for a
                                    // save stream that was never opened.
                                    _TransmitCount = 0;
                                    _lastSampleReadbyte = 0;
                                    _timer.Close();
                                    ReceiveTransmitSpeed_timer.Close();
                                    if(_fileStreamSave!=null)
                                    _fileStreamSave.Close();
                                    SendReceive_Fail();
                                    _IsTransmit = false;

                                    Dispatcher.Invoke(DispatcherPriority.Normal,
                                          new Action(() =>
                                          {
                                              ShowFailMessage("Time Out! Please try again!");
                                          })
                                        );
                                }
                                else                                                                                                       //发送应答消息
                                {
                                    // The answer echoes the received block number; the sender adds
                                    // 1 to it for the next slice.
                                    DataSliceAnswerRequest answer = new DataSliceAnswerRequest(recvEvent._blockNum, 0, serviceEvent._remoteIP);
                                    _rentanix.GetService(ServiceType.DTP).SendCommand(answer, OptionCode.DTP_SLICE_TRANSMIT_ANSWER, serviceEvent._channelID);

                                    // Content is appended in arrival order at the stream's current
                                    // position. The block number is only echoed and is not used to
                                    // place data.
                                    _fileStreamSave.Write(recvEvent._content, 0, recvEvent._content.Length);
                                    Transfer_Readbyte = Transfer_Readbyte + recvEvent._content.Length;

                                    // First slice of this receive: the 3-second speed sampler is
                                    // wired and started once.
                                    if (_IsStart == false)
                                    {
                                        this.ReceiveTransmitSpeed_timer.Elapsed -= new System.Timers.ElapsedEventHandler(TransmitSpeed_Tick);
                                        this.ReceiveTransmitSpeed_timer.Elapsed += new System.Timers.ElapsedEventHandler(TransmitSpeed_Tick);
                                        this.ReceiveTransmitSpeed_timer.Interval = 3000;
                                        this.ReceiveTransmitSpeed_timer.Enabled = true;
                                        _IsStart = true;
                                    }



                                    Dispatcher.Invoke(DispatcherPriority.Normal,
                                        new Action(() =>
                                        {
                                            // Progress is bytes written over the announced length.
                                            // The sender rounds the size to kilobytes, so a
                                            // 5300-byte file is announced as 5 KB (5120 bytes),
                                            // ends at 103 and is shown as 100%.
                                            _FileResult._progressValue = Transfer_Readbyte * 100 / Transfer_FileLength;
                                            if (_FileResult._progressValue >= 100)
                                            {
                                                _FileResult._percent = "100%";
                                            }
                                            else
                                            {
                                                _FileResult._percent = _FileResult._progressValue.ToString() + "%";
                                            }
                                        })
                                      );

                                    // Each slice refreshes the watchdog baseline, so only a pause
                                    // between slices can trip it.
                                    _datetime = DateTime.Now;
                                }
                            }
                        }
                        break;

                    case OptionCode.DTP_SLICE_TRANSMIT_ANSWER:                                                                       //发送端收到应答消息接着发送
                        if (serviceEvent._msgType == ServiceEvent.MessageType.SEND_STATUS)                                              //超时重发处理
                        {
                            // Receiving side: our slice answer was not delivered, so both timers
                            // stop and the target file is closed.
                            if (serviceEvent._eventData._result != 0)
                            {
                                _TransmitCount = 0;
                                _timer.Close();
                                ReceiveTransmitSpeed_timer.Close();

                                _fileStreamSave.Close();                                                                             //本端接收方关闭文件
                                SendReceive_Fail();
                                _lastSampleReadbyte = 0;

                                System.Windows.MessageBox.Show("Send Filed!", "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Hand);
                                _IsTransmit = false;
                            }
                        }
                        else if (serviceEvent._msgType == ServiceEvent.MessageType.ANSWER_OR_REPORT)                                       //收到应答消息，继续发送
                        {
                            // Sending side with a stop requested through Resend: no further slice
                            // is read or sent, and the row fails.
                            if (_IsSendStop == true)
                            {
                                _TransmitCount = 0;
                                SendReceive_Fail();
                                ReceiveTransmitSpeed_timer.Close();
                                _lastSampleReadbyte = 0;

                                _fileSteramOpen.Close();
                                _IsSendStop = false;

                                _IsTransmit = false;
                            }
                            else
                            {
                                DataSliceAnswer recvEvent = serviceEvent._eventData as DataSliceAnswer;
                                if (recvEvent == null)                                                                              //若为null则为应答超时处理，关闭文件,销毁计时器，提示用户发送失败
                                {
                                    _TransmitCount = 0;
                                    if( _fileSteramOpen!=null)
                                    _fileSteramOpen.Close();
                                    SendReceive_Fail();
                                    ReceiveTransmitSpeed_timer.Close();

                                    _IsTransmit = false;
                                    _lastSampleReadbyte = 0;
                                }
                                else
                                {
                                    byte[] readBytes = new byte[448];
                                    // The next chunk is read only after the peer has answered the
                                    // previous one, so at most one slice is in flight.
                                    int result = _fileSteramOpen.Read(readBytes, 0, 448);
                                    Array.Resize(ref readBytes, result);
                                    Transfer_Readbyte = Transfer_Readbyte + result;

                                    if (_IsStart == false)
                                    {
                                        this.ReceiveTransmitSpeed_timer.Elapsed -= new System.Timers.ElapsedEventHandler(TransmitSpeed_Tick);
                                        this.ReceiveTransmitSpeed_timer.Elapsed += new System.Timers.ElapsedEventHandler(TransmitSpeed_Tick);
                                        this.ReceiveTransmitSpeed_timer.Interval = 3000;
                                        this.ReceiveTransmitSpeed_timer.Enabled = true;
                                        _IsStart = true;
                                    }

                                    // Read returns 0 only at end of file. A 900-byte file sends
                                    // slices 0 (448 bytes), 1 (448) and 2 (4), and the fourth read
                                    // triggers the last-slice request.
                                    if (result == 0 )                                                                    //整个文件读取结束
                                    {
                                        _fileSteramOpen.Close();
                                       
                                        Dispatcher.Invoke(DispatcherPriority.Normal,
                                        new Action(() =>
                                        {
                                            _FileResult._progressValue = 100;
                                            _FileResult._percent = _FileResult._progressValue.ToString()+"%";

                                        })
                                      );

                                        LastDataSliceRequest lastDataSliceRequest = new LastDataSliceRequest(serviceEvent._remoteIP);
                                        _rentanix.GetService(ServiceType.DTP).SendCommand(lastDataSliceRequest, OptionCode.DTP_LAST_SLICE_REQUEST, serviceEvent._channelID);
                                    }
                                    else                                                                                //未读取结束，发送下一个数据包
                                    {
                                        // The next block number is the peer's echoed number plus
                                        // 1.
                                        ushort blockNum = (ushort)(recvEvent._blockNum + 1);
                                        Dispatcher.Invoke(DispatcherPriority.Normal,
                                        new Action(() =>
                                        {
                                            // Sending progress uses FileSize, the exact length,
                                            // rather than Transfer_FileLength.
                                            _FileResult._progressValue = Transfer_Readbyte * 100 / FileSize;
                                            if (_FileResult._progressValue >= 100)
                                            {
                                                _FileResult._percent = "100%";
                                            }
                                            else
                                            {
                                                _FileResult._percent = _FileResult._progressValue.ToString() + "%";
                                            }

                                        })
                                        );

                                        DataSliceTransmitRequest transmit = new DataSliceTransmitRequest(blockNum, readBytes, serviceEvent._remoteIP);
                                        _rentanix.GetService(ServiceType.DTP).SendCommand(transmit, OptionCode.DTP_SLICE_TRANSMIT_REQUEST, serviceEvent._channelID);
                                    }
                                }
                            }
                        }
                        break;

                    case OptionCode.DTP_LAST_SLICE_REQUEST:                                                                       //发送到最后一个数据包
                        if (serviceEvent._msgType == ServiceEvent.MessageType.SEND_STATUS)                                           //超时处理答应文件传输成功
                        {
                            // Sending side: every data slice was already answered, so the row is
                            // still marked successful.
                            if (serviceEvent._eventData._result != 0)
                            {
                                _lastSampleReadbyte = 0;
                                _fileSteramOpen.Close();
                                ReceiveTransmitSpeed_timer.Close();

                                SendReceive_Success();
                                _IsTransmit = false;
                                _TransmitCount = 0;
                                System.Windows.MessageBox.Show("Last Package Send Fail, But the file has been transmited successfully!", "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                        }
                        else if (serviceEvent._msgType == ServiceEvent.MessageType.ANSWER_OR_REPORT)                                    //接收到最后一个数据包
                        {
                            // Receiving side: the final slice report ends the receive. Both timers
                            // stop, the row succeeds, and the file is closed before the last
                            // answer (result 0) is sent.
                            ReceiveTransmitSpeed_timer.Close();
                            _timer.Close();
                            SendReceive_Success();
                            _lastSampleReadbyte = 0;
                            _fileStreamSave.Close();
                            _IsTransmit = false;

                            LastDataSliceAnswerRequest lastDataSliceAnswerRequest = new LastDataSliceAnswerRequest(0, serviceEvent._remoteIP);
                            _rentanix.GetService(ServiceType.DTP).SendCommand(lastDataSliceAnswerRequest, OptionCode.DTP_LAST_SLICE_ANSWER, serviceEvent._channelID);

                            Dispatcher.Invoke(DispatcherPriority.Normal,
                                 new Action(() =>
                                 {
                                     ConnectionWindow_Success();
                                 })
                               );
                            _TransmitCount = 0;
                        }
                        break;

                    case OptionCode.DTP_LAST_SLICE_ANSWER:                                                                      //效验整个数据包，完整性处理
                        if (serviceEvent._msgType == ServiceEvent.MessageType.SEND_STATUS)                                         //答应超时
                        {
                            // Receiving side: this is the delivery status of our last answer. The
                            // receive already finished above, so only a failure is reported.
                            _lastSampleReadbyte = 0;
                            _IsTransmit = false;
                            if (serviceEvent._eventData._result != 0)
                            {
                                _TransmitCount = 0;
                                System.Windows.MessageBox.Show("Last Answer failed!", "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                        }
                        else if (serviceEvent._msgType == ServiceEvent.MessageType.ANSWER_OR_REPORT)                                   //收到完整效验请求
                        {
                            // Sending side: the peer confirmed completion, so the row succeeds,
                            // the source file is closed and the sampler stops.
                            _lastSampleReadbyte = 0;
                            SendReceive_Success();
                            _fileSteramOpen.Close();
                            ReceiveTransmitSpeed_timer.Close();

                            _IsTransmit = false;

                            Dispatcher.Invoke(DispatcherPriority.Normal,
                                 new Action(() =>
                                 {
                                     ConnectionWindow_Success();
                                 })
                               );
                            _TransmitCount = 0;
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception resets the shared transfer flags and counters and, if a row
                // exists, marks it failed.
                _lastSampleReadbyte = 0;
                _IsTransmit = false;
                _TransmitCount = 0;
                if (_FileResult != null)
                    SendReceive_Fail();
                ReceiveTransmitSpeed_timer.Close();
                System.Windows.MessageBox.Show("Data transted error!", "DTP", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void SendErrorHandle()
        {
            // Ends a send that never got past the request stage. No timer has been started at that
            // point, so only the count, row, source file and flag are reset.
            _TransmitCount = 0;
            SendReceive_Fail();
            if( _fileSteramOpen!=null)
            _fileSteramOpen.Close();
            _IsTransmit = false;
        }
        
        private void CreateRENTANIXLog()
        {
            // Creates the fixed log folder when it is missing. A failure is written through
            // SomeMethods.WriiteErrorLog, and startup continues.
            try
            {
                //创建ADK日志文件夹，如果不存在的话
                if (!Directory.Exists(@"C:\ProgramData\RENTANIXLog"))
                {
                    Directory.CreateDirectory(@"C:\ProgramData\RENTANIXLog");
                }
            }
            catch (Exception ex)
            {
                SomeMethods.WriiteErrorLog(this.Name + ".CreateRENTANIXLog()  " + ex);
            }
        }

        //信息
        private void ImageVersion_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            InformationVersion version = new InformationVersion();
            
            version.Show();
            version.Owner = this;
        }

        #region DTP

        private void buttonDTPSelectFile_Click(object sender, RoutedEventArgs args)
        {
            try
            {
                OpenFileDialog openDailog = new OpenFileDialog();
                openDailog.Title = "DataTransfer";
                openDailog.Filter = "All Files|*.*";
                openDailog.FilterIndex = 1;

                if (openDailog.ShowDialog() != true)
                    return;

                // The file is opened only to read its length, and it is closed again on both
                // outcomes below.
                FileStream fs = new FileStream(openDailog.FileName, FileMode.Open);
                if (!openDailog.CheckFileExists)
                    return;

                if (fs != null)
                {
                    // 512000 bytes is 500 x 1024, so a file of exactly 500 KB is already refused.
                    if (fs.Length >= 512000)
                    {
                        fs.Close();
                        ShowFailMessage("Please choose a file under 500KB!");
                        openDailog.FileName = null;
                    }
                    else
                    {
                        // Only the path is kept; Send reads the file again and checks that it
                        // still exists.
                        this.textbox_FileName.Text = openDailog.FileName;
                        this.textbox_FileName.ToolTip = textbox_FileName.Text;
                        fs.Close();
                    }
                }
                else
                {
                    return;
                }

            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void buttonDTPSend_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checks run in this order: a connected channel, a chosen path, an existing file,
                // no transfer running, and then a target ID.
                if (_channelList.Count == 0)
                {
                    ShowFailMessage("Please connect dispatch station!");
                    return;
                }

                string path = textbox_FileName.Text;
                if (path == "")
                {
                    ShowFailMessage("Please select a file!");
                    return;
                }

                if (!File.Exists(path))
                {
                    ShowFailMessage("The file is not exist!");
                    return;
                }

                if (_IsTransmit == false)
                {
                    // The whole file is read only to get its length; the stream used for slices is
                    // opened separately below.
                    byte[] fileBytes = File.ReadAllBytes(path);
                    FileSize = fileBytes.Length;
                    int fileSize;
                    // The announced size is rounded to kilobytes. Up to 1024 bytes (including 0)
                    // gives 1, 5300 bytes (remainder 180) gives 5, and 5700 bytes (remainder 580)
                    // gives 6.
                    if (fileBytes.Length <= 1024)
                    {
                        fileSize = 1;
                    }
                    else if (fileBytes.Length % 1024 <= 512)
                    {
                        fileSize = fileBytes.Length / 1024;
                    }
                    else
                    {
                        fileSize = fileBytes.Length / 1024 + 1;
                    }

                    if (textbox_TargetID.Text == "")
                    {
                        ShowFailMessage("Please input a correct ID!");
                        return;
                    }

                    // The count is raised before the request goes out, so an incoming request that
                    // arrives meanwhile is ignored.
                    _TransmitCount++;
                    // The name sent is the part after the last backslash. Convert.ToUInt32 throws
                    // on a non-numeric ID, and the catch shows that error.
                    DataTransmitRequest transmit = new DataTransmitRequest((ushort)fileSize, path.Substring(path.LastIndexOf('\\') + 1), Convert.ToUInt32(textbox_TargetID.Text));
                    requestID = _rentanix.GetService(ServiceType.DTP).SendCommand(transmit, OptionCode.DTP_TRANSMIT_REQUEST, _channelList[0].channelID);

                    // The source stays open until the transfer ends; FileShare.Read lets other
                    // readers open the file meanwhile.
                    _fileSteramOpen = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    Transfer_Readbyte = 0;
                    block = fileBytes.Length / 448 + 1;

                    _FileResult = new FileResultLog();
                    _FileResult._targetID = textbox_TargetID.Text;
                    _FileResult._dateTime = DateTime.Now.ToString();
                    _FileResult._filePath = path;
                    _FileResult._fileSize = fileSize.ToString() + "KB";
                    Transfer_FileLength = fileBytes.Length;
                    _FileResult._type = SomeMethods.Type_Send;
                    _FileResult._fileName = path.Substring(path.LastIndexOf('\\') + 1);
                    _FileResult._progressValue = 0;
                    _FileResult._percent = _FileResult._progressValue.ToString() + "%";

                    // The row enters the grid now, so a failure before the peer answers is still
                    // recorded.
                    Dispatcher.Invoke(DispatcherPriority.Normal,
                        new Action(() =>
                        {
                            RadioControlLogList.Add(_FileResult);
                        })
                      );

                    // This connecting popup stays in connetionWindow until the answer handler
                    // closes it.
                    connetionWindow = new ConnectionWindow();
                    connetionWindow.Owner = this;
                    connetionWindow.Connection_Grid.Visibility = System.Windows.Visibility.Visible;
                    connetionWindow.Success_Grid.Visibility = System.Windows.Visibility.Hidden;
                    connetionWindow.Fail_Grid.Visibility = System.Windows.Visibility.Hidden;
                    connetionWindow.Show();
                }
                else
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        ShowFailMessage("You can only transmit a file everytime!");
                    })
                  );
                }
            }
            catch (Exception ee)
            {
                // A stream opened before the exception is closed here.
                if (_fileSteramOpen != null)
                    _fileSteramOpen.Close();

                MessageBox.Show(ee.Message);
            }
        }

        #endregion

        public static void LimitTextBoxInput(TextBox textBox, TextChangedEventArgs e, int min, int max)
        {
            try
            {
                // Text is only set when there are spaces to strip. Setting it moves the caret, so
                // it is then put back at the end before any check.
                if (textBox.Text.Contains(" "))
                {
                    textBox.Text = textBox.Text.Replace(" ", "");
                    textBox.SelectionStart = textBox.Text.Length;
                }

                if (textBox.Text == "")
                    return;

                // Only the first change in the event is examined.
                TextChange[] change = new TextChange[e.Changes.Count];
                e.Changes.CopyTo(change, 0);

                int offset = change[0].Offset;
                if (change[0].AddedLength > 0)
                {
                    int num = 0;
                    // A change that breaks the number is undone. Typing "a" after "12" gives
                    // "12a", which fails to parse, so one character at offset 2 is removed and the
                    // text is "12" again.
                    if (!int.TryParse(textBox.Text, out num))
                    {
                        textBox.Text = textBox.Text.Remove(offset, change[0].AddedLength);
                        textBox.Select(offset, 0);
                    }
                    else
                    {
                        // Out-of-range values are undone the same way. int.TryParse accepts a
                        // leading sign, so a pasted "-5" parses and is removed for being below
                        // min; values beyond the int range fail to parse and are removed too.
                        if (num < min || num > max)
                        {
                            textBox.Text = textBox.Text.Remove(offset, change[0].AddedLength);
                            textBox.Select(offset, 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void tBTargetRadioID_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each edit validates the ID against the range 1 to 16776415, then rewrites the XML
            // with the new text.
            LimitTextBoxInput(sender as TextBox, e, 1, 16776415);

            // The folder and log paths are read first because DelectXML removes them and AddXml
            // writes them back together with the ID.
            string floderPath = XMLControl.LoadXmlFloderPath(SomeMethods.RadioInfoXmlPath);
            string saveLogPath = XMLControl.LoadXmlSaveLogPath(SomeMethods.RadioInfoXmlPath);
            XMLControl.DelectXML(SomeMethods.RadioInfoXmlPath);
            XMLControl.AddXml(SomeMethods.RadioInfoXmlPath,textbox_TargetID.Text, floderPath, saveLogPath);
        }

        /// <summary>
        /// Raised by System.Timers.Timer on a thread-pool thread, so the popup is shown through the
        /// Dispatcher.
        /// </summary>
        private void timer_Tick(object source, ElapsedEventArgs e)
        {
            // _datetime at ticks 0 means no receive is being watched.
            if (_datetime == new DateTime(0))
            {
                return;
            }
            
            TimeSpan ts = DateTime.Now - _datetime;

            // ts.Seconds is the seconds component of the span (0 to 59), and that component is
            // what is compared with 10.
            if (ts.Seconds >= 10)
            {
                // A stalled receive is ended: the timers and the target file are closed, the row
                // fails, and the baseline is cleared so later ticks return early.
                _TransmitCount = 0;
                _timer.Close();
                ReceiveTransmitSpeed_timer.Close();
                _fileStreamSave.Close();        //打开文件关闭
                _timer.Enabled = false;
                _datetime = new DateTime(0);

                SendReceive_Fail();
                _lastSampleReadbyte = 0;
                _IsTransmit = false;
                Dispatcher.Invoke(DispatcherPriority.Normal,
                         new Action(() =>
                         {
                             ShowFailMessage("Time Out! Please try again!");
                         })
                        );
            }
        }

        private void Delete_Log(object sender, RoutedEventArgs args)
        {
            // SelectedItems is copied first because removing rows from the bound collection
            // changes the selection while it is being walked.
            System.Collections.IList items = Data_GridDTP.SelectedItems;
            List<Object> ob = new List<Object>();

            foreach (object i in items)
            {
                ob.Add(i);
            }
            
            foreach (object i in ob)
            {
                FileResultLog result = (FileResultLog)i;
                // Rows flagged as transmitting stay, and one message is shown for each such row.
                if (result._isTransmition)
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        ShowFailMessage("File is transmiting!");
                    })
                  );
                }
                else
                    RadioControlLogList.Remove(result);
            }
        }

        //打开文件
        private void Button_OpenFile(object sender, RoutedEventArgs args)
        {
            try
            {
                // With no row selected, SelectedIndex is -1 and the indexer throws, which ends in
                // the OpenFileError message.
                string openFile = RadioControlLogList[Data_GridDTP.SelectedIndex]._filePath;
                if (!File.Exists(openFile))
                {     
                    ShowFailMessage("The file is not exist!");
                }
                else
                {
                    // Explorer receives the containing folder, quoted so that a path with spaces
                    // stays one argument.
                    string path = string.Format("\"{0}\"", openFile.Substring(0, openFile.LastIndexOf('\\')));
                    Process.Start("explorer", path);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("OpenFileError", "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        //重新发送
        private void Button_Resend(object sender, RoutedEventArgs args)
        {
            try
            {
                if (_channelList.Count == 0)
                {
                    ShowFailMessage("Please connect dispatch station!");
                    return;
                }

                // While a transfer runs, Resend acts as a stop. A selected row that still shows
                // the normal result image sets the flag for its type, and the next slice event in
                // that direction aborts.
                if (_IsTransmit == true)
                {
                    if (RadioControlLogList[Data_GridDTP.SelectedIndex]._result == SomeMethods.Result_SendImage_nor &&
                        RadioControlLogList[Data_GridDTP.SelectedIndex]._type == SomeMethods.Type_Send)
                    {
                        _IsSendStop = true;
                    }
                    else if (RadioControlLogList[Data_GridDTP.SelectedIndex]._result == SomeMethods.Result_SendImage_nor &&
                        RadioControlLogList[Data_GridDTP.SelectedIndex]._type == SomeMethods.Type_Receive)
                    {
                        _IsReceiveStop = true;
                    }

                    return;
                }

                // Otherwise only failed send rows are sent again; anything else is ignored.
                if (RadioControlLogList[Data_GridDTP.SelectedIndex]._result == SomeMethods.Result_FailImage_nor &&
                   RadioControlLogList[Data_GridDTP.SelectedIndex]._type == SomeMethods.Type_Send)
                {
                    string path = RadioControlLogList[Data_GridDTP.SelectedIndex]._filePath;
                    if (!File.Exists(path))
                    {
                        ShowFailMessage("The file is not exist!");
                        return;
                    }

                    byte[] fileBytes = File.ReadAllBytes(path);
                    FileSize = fileBytes.Length;
                    Transfer_FileLength = fileBytes.Length;
                    // Counters are reset as in Send, with block = length/448+1.
                    block = fileBytes.Length / 448 + 1;

                    _TransmitCount++;
                    Transfer_Readbyte = 0;

                    _FileResult = new FileResultLog();

                    _FileResult._targetID = RadioControlLogList[Data_GridDTP.SelectedIndex]._targetID;
                    _FileResult._dateTime = DateTime.Now.ToString();
                    _FileResult._filePath = path;
                    _FileResult._fileSize = RadioControlLogList[Data_GridDTP.SelectedIndex]._fileSize;
                    _FileResult._type = SomeMethods.Type_Send;
                    _FileResult._fileName = path.Substring(path.LastIndexOf('\\') + 1);
                    _FileResult._progressValue = 0;
                    _FileResult._percent = _FileResult._progressValue.ToString() + "%";
                    _FileResult._remainTime = "";

                    // The announced size here is length/1024+1, so a 5300-byte file is announced
                    // as 6 KB. The row keeps the size text of the old row.
                    DataTransmitRequest transmit = new DataTransmitRequest((ushort)(fileBytes.Length / 1024 + 1), path.Substring(path.LastIndexOf('\\') + 1), Convert.ToUInt32(RadioControlLogList[Data_GridDTP.SelectedIndex]._targetID));
                    _rentanix.GetService(ServiceType.DTP).SendCommand(transmit, OptionCode.DTP_TRANSMIT_REQUEST, _channelList[0].channelID);

                    _fileSteramOpen = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);

                    connetionWindow = new ConnectionWindow();
                    connetionWindow.Owner = this;
                    connetionWindow.Connection_Grid.Visibility = System.Windows.Visibility.Visible;
                    connetionWindow.Success_Grid.Visibility = System.Windows.Visibility.Hidden;
                    connetionWindow.Fail_Grid.Visibility = System.Windows.Visibility.Hidden;
                    connetionWindow.label_Connection.Content = "ReSend...";
                    connetionWindow.Show();
                    // The old row is replaced at the same index, and the selection is put back on
                    // the new row.
                    int selectchange = Data_GridDTP.SelectedIndex;
                    RadioControlLogList.RemoveAt(Data_GridDTP.SelectedIndex);
                    RadioControlLogList.Insert(selectchange, _FileResult);

                    this.Dispatcher.Invoke(DispatcherPriority.Normal,
                      new Action(() =>
                      {
                          Data_GridDTP.SelectedIndex = selectchange;
                      })
                    );
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        //配置文件
        private void ImageConfig_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            // The current text box value is handed to the configuration window through
            // SomeMethods.TargetID before the window opens modally.
            SomeMethods.TargetID = textbox_TargetID.Text;
            ConfigWindow configWindow = new ConfigWindow();
            configWindow.Owner = this;
            configWindow.ShowDialog();
        }

        /// <summary>
        /// Byte total at the previous speed sample. Branches that end a transfer after slices have
        /// flowed reset it to 0, so the next transfer measures from zero.
        /// </summary>
        int _lastSampleReadbyte=0;
        private void TransmitSpeed_Tick(object source, ElapsedEventArgs e)
        {
            try
            {
                // Speed is the bytes moved in the last 3-second interval divided by 3; for
                // example, 4032 new bytes give 1344 byte/s.
                Transfer_Speed = (Transfer_Readbyte - _lastSampleReadbyte)/3;
                // Zero speed returns early, which also keeps the division below from dividing by
                // zero.
                if (Transfer_Speed == 0)
                    return;

                _lastSampleReadbyte = Transfer_Readbyte;
                // remainSize is the remaining time in seconds. It goes negative when more bytes
                // arrive than were announced, and is then shown as 0s.
                int remainSize = (Transfer_FileLength - Transfer_Readbyte) / Transfer_Speed;
                string stringTime;
                if (remainSize < 0)
                {
                    stringTime = "0s";
                }
                else if (remainSize / 3600 != 0)
                {
                    // Hours round at the half hour: 5400 s gives 1 h with 1800 s left over, which
                    // is shown as 2h.
                    if (remainSize % 3600 >= 1800)
                        stringTime = (remainSize / 3600 + 1).ToString() + "h";
                    else
                        stringTime = (remainSize / 3600).ToString() + "h";
                }
                else if (remainSize % 3600 / 60 != 0)
                {
                    // Minutes round at 30 s: 150 s gives 2 min with 30 s left over, which is shown
                    // as 3min. Under a minute, the seconds are shown as they are.
                    if (remainSize % 60 >= 30)
                        stringTime = (remainSize % 3600 / 60 + 1).ToString() + "min";
                    else 
                        stringTime = (remainSize % 3600 / 60).ToString() + "min";
                }
                else if (remainSize % 60 < 0)
                    stringTime = "0s";
                else
                    stringTime = (remainSize % 60).ToString() + "s";

                // The row is updated on the UI thread because this tick runs on a thread-pool
                // thread.
                this.Dispatcher.Invoke(DispatcherPriority.Normal,
                        new Action(() =>
                        {
                            _FileResult._remainTime = stringTime;
                            _FileResult._speed = Transfer_Speed.ToString() + "byte/s";
                        })
                       );
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void SendReceive_Fail()
        {
            // Marks the current row failed. The fail image set here is what Resend looks for when
            // deciding whether a row can be sent again.
            this._FileResult._result = SomeMethods.Result_FailImage_nor;
            this._FileResult._remainTime = null;
            this._FileResult._result_over = SomeMethods.Result_FailImage_over;
            this._FileResult._speed = null;
            this._FileResult._result_press = SomeMethods.Result_FailImage_press;
            this._FileResult._isTransmition = false;
        }

        private void SendReceive_Success()
        {
            // Marks the current row succeeded, with progress forced to 100. SaveHistoryData
            // exports only this image as Success.
            this._FileResult._result = SomeMethods.Result_SuccessImage;
            this._FileResult._progressValue = 100;
            this._FileResult._percent = "100%";
            this._FileResult._result_over = SomeMethods.Result_SuccessImage;
            this._FileResult._remainTime = null;
            this._FileResult._speed = null;
            this._FileResult._result_press = SomeMethods.Result_SuccessImage;
            this._FileResult._isTransmition = false;
        }

        //导出日志
        private void LogExport_Button(object sender, RoutedEventArgs args)
        {
            // Export is refused when there are no rows or while a transfer runs.
            if (RadioControlLogList.Count == 0)
            {
                ShowFailMessage("Data is null!");
                return;
            }

            if(_IsTransmit)
            {
                ShowFailMessage("Please wait for the end of transmiting !");
                return;
            }

            // The export runs on a separate thread. It reads RadioControlLogList directly and
            // reaches the UI only through the Dispatcher, for its popup.
            Thread thread = new Thread(new ThreadStart(ExportLog));
            thread.Start();
        }

        private void ExportLog()
        {
            // Rows are appended one by one, and each call reopens the day's file.
            for (int i = 0; i < RadioControlLogList.Count; i++)
            {
                SaveHistoryData(RadioControlLogList[i]);
            }

            this.Dispatcher.Invoke(DispatcherPriority.Normal,
                                new Action(() =>
                                {
                                    // The success popup is created on the UI thread and has no
                                    // Owner.
                                    connetionWindow = new ConnectionWindow();
                                    connetionWindow.Fail_Grid.Visibility = System.Windows.Visibility.Hidden;
                                    connetionWindow.Success_Grid.Visibility = System.Windows.Visibility.Visible;
                                    connetionWindow.Connection_Grid.Visibility = System.Windows.Visibility.Hidden;
                                    connetionWindow.Success_label.Content = "Export Successfully!";
                                    connetionWindow.Show();
                                })
                               );
        }

        //记录条目赋值
        private void SaveHistoryData(FileResultLog radioControl)
        {
            // The folder is chosen for each row: the configured log path, or SetupPath when none
            // is set.
            if (SomeMethods.SaveLogPath == null || SomeMethods.SaveLogPath == "")
            {
                LogFolderPath = SomeMethods.SetupPath;
            }
            else
            {
                LogFolderPath = SomeMethods.SaveLogPath;
            }
            
            LogSavePath = LogFolderPath + "\\Log.csv";

            try
            {
                // The file name gets the current date inserted before the extension, so each day
                // writes to its own CSV file.
                string checkFileName = CheckFileName();
                if (!File.Exists(checkFileName))
                {
                    if (!Directory.Exists(LogFolderPath))
                    {
                        Directory.CreateDirectory(LogFolderPath);
                    }

                    using (FileStream fs = new FileStream(checkFileName, FileMode.Create))
                    {
                        fs.Close();
                    }
                }

                if (!_isWriteHeader)
                {
                    _isWriteHeader = true;
                    using (StreamWriter sw = new StreamWriter(checkFileName, true, Encoding.Default))
                    {
                        sw.WriteLine("Date Time,Target ID,Type ,File Size ,Reslut,File Path");
                        sw.Close();
                    }
                }

                using (StreamWriter sw = new StreamWriter(checkFileName, true, Encoding.Default))
                {
                    // A copy is translated so that the grid row itself is not changed. The receive
                    // type becomes Receive and anything else Send; the success image becomes
                    // Success and anything else, including rows still running, Failure.
                    FileResultLog log = new FileResultLog();
                    log._dateTime = radioControl._dateTime;
                    log._targetID = radioControl._targetID;
                    log._type = radioControl._type;
                    log._fileSize = radioControl._fileSize;
                    log._result = radioControl._result;
                    log._filePath = radioControl._filePath;
                   
                    if (log._type == SomeMethods.Type_Receive)
                    {
                        log._type = "Receive";
                    }
                    else
                    {
                        log._type = "Send";
                    }

                    if (log._result == SomeMethods.Result_SuccessImage)
                    {
                        log._result = "Success";
                    }
                    else
                    {
                        log._result = "Failure";
                    }

                    sw.WriteLine(log._dateTime + "," + log._targetID + "," + log._type + "," + log._fileSize + "," + log._result + "," + log._filePath);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("SaveHistoryData(RadioControlLog radioControl)" + ex, "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private string CheckFileName()
        {
            // LogSavePath always ends with "\Log.csv", so the last dot is the extension's even
            // when the folder name has dots. The date is inserted there as year-month-day without
            // zero padding.
            return LogSavePath.Insert(LogSavePath.LastIndexOf('.'), " " + System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day);
        }

        private void Button_ImageHelp(object sender, RoutedEventArgs e)
        {
            try
            {
                // SetupPath is joined directly to the manual's file name, so it has to end with a
                // separator. Process.Start opens the PDF with its associated program.
                Process.Start(SomeMethods.SetupPath + "Calviria DataTransfer Software User Manual.pdf");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "DataTransfer", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public void ConnectionWindow_Success()
        {
            // Each call makes a new popup instead of reusing one; the previous reference is
            // dropped without being closed.
            connetionWindow = new ConnectionWindow();
            connetionWindow.Owner = this;
            connetionWindow.Connection_Grid.Visibility = System.Windows.Visibility.Hidden;
            connetionWindow.Success_Grid.Visibility = System.Windows.Visibility.Visible;
            connetionWindow.Fail_Grid.Visibility = System.Windows.Visibility.Hidden;
            connetionWindow.Show();
            connetionWindow.SelectGridVisible(true);
        }

        public void ConnectionWindow_Fail()
        {
            // Shows the fail popup with its built-in text, for a transmit request that was not
            // delivered.
            connetionWindow = new ConnectionWindow();
            connetionWindow.Owner = this;
            connetionWindow.Connection_Grid.Visibility = System.Windows.Visibility.Hidden;
            connetionWindow.Success_Grid.Visibility = System.Windows.Visibility.Hidden;
            connetionWindow.Fail_Grid.Visibility = System.Windows.Visibility.Visible;
            connetionWindow.Show();
        }

        private void ShowFailMessage(string message)
        {
            // Touches UI objects, so callers on service or timer threads wrap it in
            // Dispatcher.Invoke.
            connetionWindow = new ConnectionWindow();
            connetionWindow.Owner = this;
            connetionWindow.Connection_Grid.Visibility = System.Windows.Visibility.Hidden;
            connetionWindow.Success_Grid.Visibility = System.Windows.Visibility.Hidden;
            connetionWindow.Fail_Grid.Visibility = System.Windows.Visibility.Visible;
            connetionWindow.Label_Fail.Content = message;
            connetionWindow.Show();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing during a transfer asks first, and No cancels the close. Whenever the window
            // does close, the target ID, receive folder and log path are written back to the XML
            // file.
            if (_IsTransmit)
            {
                if (MessageBoxResult.Yes == MessageBox.Show("Whether terminate transmition?", "DataTransfer", MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    SomeMethods.TargetID = textbox_TargetID.Text;
                    XMLControl.DelectXML(SomeMethods.RadioInfoXmlPath);
                    XMLControl.AddXml(SomeMethods.RadioInfoXmlPath, SomeMethods.TargetID, SomeMethods.FloderPath, SomeMethods.SaveLogPath);
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                SomeMethods.TargetID = textbox_TargetID.Text;
                XMLControl.DelectXML(SomeMethods.RadioInfoXmlPath);
                XMLControl.AddXml(SomeMethods.RadioInfoXmlPath, SomeMethods.TargetID, SomeMethods.FloderPath, SomeMethods.SaveLogPath);
                return;
            }
        }

        private void ImageMinWindow_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            
        }

    }
}
