/*
 * Main window of a text-message and voice-call console that works with a dispatch station through
 * the RENTANIX framework. It loads contact aliases from an XML file, registers handlers for the
 * TMP, RCP and SYSTEM services, and applies their events to the UI through Dispatcher.Invoke. A
 * SYSTEM channel report sets the channel that every command targets and the connection type.
 * Messages are sent at once or queued for a 2-second timer, and their request IDs are matched
 * against later ACK events. A call starts with an RCP call request, continues with PTT press and
 * release, and is tracked through transmit and receive status reports into a call log. Messages
 * and finished calls are appended to per-day CSV files in the Data folder, and nothing is sent or
 * received until RENTANIX_Initialized has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using DorraRo;
using System.Threading;
using System.IO;
using System.Xml;
using System.Timers;
using System.Xml.Linq;

namespace TMS
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Member Variables

        /// <summary>
        /// Relative paths of the call-status bitmaps that ChangeCallImageStatu loads: the _IN and
        /// _OUT images mark incoming and outgoing private, group and all calls, and the _END images
        /// mark the idle or finished state of each kind.
        /// </summary>
        private const string IMAGE_INDIVIDUAL_IN = "bin\\ImageSource\\pdt_individual_in.BMP";
        private const string IMAGE_INDIVIDUAL_OUT = "bin\\ImageSource\\pdt_individual_out.BMP";
        private const string IMAGE_INDIVIDUAL_END = "bin\\ImageSource\\individualEnd.BMP";
        private const string IMAGE_ALERTMISS_CALL = "bin\\ImageSource\\alertmisscall.BMP";
        private const string IMAGE_ALLCALL_PDT_IN = "bin\\ImageSource\\allCall_PDTin.BMP";
        private const string IMAGE_ALLCALL_PDT_OUT = "bin\\ImageSource\\allCall_PDTout.BMP";
        private const string IMAGE_ALL_END = "bin\\ImageSource\\allEnd.BMP";
        private const string IMAGE_PDT_GROUP_IN = "bin\\ImageSource\\pdt_group_in.BMP";
        private const string IMAGE_PDT_GROUP_OUT = "bin\\ImageSource\\pdt_group_out.BMP";
        private const string IMAGE_GROUP_END = "bin\\ImageSource\\groupEnd.BMP";

        /// <summary>
        /// RENTANIX
        /// </summary>
        private RENTANIXFramework _rentanix = new RENTANIXFramework();

        /// <summary>
        /// Which link the dispatch station uses. EventHandler_SYS sets it from each new channel's
        /// type; UART_TO_IP selects PTT2 together with audio playback and voice routing, and any
        /// other value selects the plain PTT button.
        /// </summary>
        private enum ConnectionType
        {
            /// <summary>
            /// Chosen for every channel type other than UART_TO_IP, including IP channels.
            /// </summary>
            USB,
            UART_TO_IP,
        }
        /// <summary>
        /// Connect UART to IP board or USBdevice
        /// </summary>
        private ConnectionType _connectionType;
        /// <summary>
        /// Per-channel data copied from a ChannelChangedReport. Because this is a value type,
        /// reading an element of _channelList yields a copy, and a stored entry changes only when
        /// it is replaced in the list.
        /// </summary>
        private struct Channel
        {
            /// <summary>
            /// Framework ID of the channel; it becomes _dispatchStationID, the target passed to
            /// every SendCommand call.
            /// </summary>
            public uint channelID { get; set; }             //Channel ID      
            /// <summary>
            /// Shown in the channel tooltip after numberToIp formats it.
            /// </summary>
            public uint ip { get; set; }                    //Channel IP          
            /// <summary>
            /// Its decimal text becomes _dispatchStationName, which outgoing messages use as their
            /// sender ID.
            /// </summary>
            public uint deviceID { get; set; }              //device sn           
            /// <summary>
            /// Slot number that SelectChannel compares with 1 and 2; btnPTTCall_Click also tests it
            /// against 0.
            /// </summary>
            public byte soltID { get; set; }                //soltID
            public ChannelChangedReport.ChannelType channelType { get; set; }          //ChannelType
            public bool isPlaySound { get; set; }           //Is play sound
        }
        /// <summary>
        /// Contain the information of Dispatch Station, include Channel ID, Channel IP, Device SN, SlotID
        /// </summary>
        private ObservableCollection<Channel> _channelList = new ObservableCollection<Channel>();

        /// <summary>
        /// Timing message storage list, which is used to send the timing message
        /// </summary>
        private ObservableCollection<MessageInfo> _timerMessageList = new ObservableCollection<MessageInfo>();
        /// <summary>
        ///message list
        /// </summary>
        private ObservableCollection<MessageInfo> _messageList = new ObservableCollection<MessageInfo>();

        /// <summary>
        /// messageInfo dictionary
        /// </summary>
        private Dictionary<uint, MessageInfo> _messageInfoDict = new Dictionary<uint, MessageInfo>();

        /// <summary>
        ///Call Log list
        /// </summary>
        private ObservableCollection<CallInfo> _callInfoList = new ObservableCollection<CallInfo>();

        /// <summary>
        /// Temporarily store CallInfo
        /// </summary>
        private CallInfo _callInfo = new CallInfo();

        /// <summary>
        /// Call record dictionary, key value is the dispatch device ID, the value is the corresponding CallInfo
        /// </summary>
        private Dictionary<uint, CallInfo> _dictionaryCallInfo = new Dictionary<uint, CallInfo>();

        /// <summary>
        ///Is End of Talk
        /// </summary>
        private bool _callEnd = true;

        /// <summary>
        ///Running directory
        /// </summary>
        private string _workPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        /// <summary>
        /// Save file name
        /// </summary>
        private string _workFileName = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Data\\TMS ";

        /// <summary>
        /// Xml file path
        /// </summary>
        private static string _xmlFilePath = "";

        /// <summary>
        /// Message storage path
        /// </summary>
        private string _messageFileName = "";

        /// <summary>
        /// Call Log Path
        /// </summary>
        private string _callLogFileName = "";

        /// <summary>
        /// Call Log Foldor Path
        /// </summary>
        public static string FolderPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Data\\";

        /// <summary>
        /// Private stored name storage list
        /// </summary>
        public static List<string> PrivateNameList = new List<string>();

        /// <summary>
        /// Group stored name storage list
        /// </summary>
        public static List<string> GroupNameList = new List<string>();

        /// <summary>
        /// Private contact:Name and ID    
        /// </summary>
        public static Dictionary<string, int> PrivateContactNameList = new Dictionary<string, int>();

        /// <summary>
        ///Group contact :Name and ID
        /// </summary>
        public static Dictionary<string, int> GroupContactNameList = new Dictionary<string, int>();


        /// <summary>
        /// Private contact: ID and Name
        /// </summary>
        public static Dictionary<int, string> PrivateContactIDList = new Dictionary<int, string>();

        /// <summary>
        /// Group contact: ID and Name
        /// </summary>
        public static Dictionary<int, string> GroupContactIDList = new Dictionary<int, string>();

        /// <summary>
        /// Timer used to update the talk time
        /// </summary>
        private System.Timers.Timer _talkTimeTimer = new System.Timers.Timer(1000);


        /// <summary>
        ///Dispatch station ID
        /// </summary>
        private uint _dispatchStationID = 0;

        /// <summary>
        ///Dispatch station device ID
        /// </summary>
        private string _dispatchStationName = "";

        /// <summary>
        /// Private call object
        /// </summary>
        private uint _recipientPrivateID = 0;

        /// <summary>
        /// Group call object
        /// </summary>
        private uint _recipientGroupID = 0;


        /// <summary>
        /// Apply for the messageTimer, which is used to send the timing message
        /// </summary>
        private System.Timers.Timer _MessageTimer;

        /// <summary>
        /// Running call-log index. It is incremented before each new CallInfo, so the first logged
        /// call is 1, and btnClearMessage_Click resets it to 0 when the call log is cleared.
        /// </summary>
        private int _callIndex = 0;
        /// <summary>
        /// Running message index shared by sent, queued and received messages, so every row in the
        /// message list and the CSV follows one sequence. It is reset to 0 when the message list is
        /// cleared.
        /// </summary>
        private int _index_num = 0;

        /// <summary>
        /// rx_status.process == RENTANIXCoreEngine.ProcessType.VOICE_TX_OR_RX
        /// </summary>
        private bool _isCalling = false;

        /// <summary>
        /// remoteReport._process == RENTANIXCoreEngine.ProcessType.VOICE_TX_OR_RX
        /// </summary>
        private bool _isMessaging = false;

        /// <summary>
        /// Hangtime
        /// </summary>
        private bool _hangTime = false;

        /// <summary>
        /// Do you send messages later
        /// </summary>
        private bool _isStartTimerMessing = false;

        /// <summary>
        /// Record talk time
        /// </summary>
        private DateTime _startTalkTime;
        /// <summary>
        /// Set on each talk-timer tick; the displayed duration is this value minus _startTalkTime.
        /// </summary>
        private DateTime _endTalkTime;

        /// <summary>
        /// Work area of the primary display, read once when the window is built.
        /// BorderMaxSize_MouseLeftButtonDown sizes and centres the window against it.
        /// </summary>
        private Rect rc = SystemParameters.WorkArea;

        /// <summary>
        /// Last image URI and bitmap given to imageCallStatu; ChangeCallImageStatu replaces both on
        /// every call.
        /// </summary>
        private Uri _uri;
        private BitmapImage _bitmap;

        /// <summary>
        /// True while the window has its normal, bounded size; the next click on the size border
        /// then makes it fill the work area.
        /// </summary>
        private bool _isMaxSize = true;

        /// <summary>
        /// Holds the contact (and, for incoming group calls, the group label) of the latest call.
        /// When a call resumes after hang time, the number label shows that party instead of
        /// whatever is now selected in the combo boxes.
        /// </summary>
        private CallInfo callBack = new CallInfo();
        #endregion
        #region Constructor Function

        /// <summary>
        /// Function for initializing the region
        /// </summary>
        public MainWindow()
        {
            // InitializeComponent must run first, because both of the following steps write to
            // controls that it creates: the contact combo boxes, the date picker and the time
            // boxes.
            this.InitializeComponent();
            LoadXMLConfiguration();
            Init();
        }
        #endregion
        #region userFunc
        //Initialize display 
        private void Init()
        {
            // The default schedule for a queued message is today's date with the hour and minute
            // taken from one minute ahead. btnSendTMS_Click builds the send time from these at
            // second 0, so at 10:15:30 the default is 10:16:00, which passes CheckTime.
            datePicker.SelectedDate = DateTime.Now;
            DateTime dtTimeMinute = DateTime.Now.AddMinutes(1);
            textBoxHour.Text = dtTimeMinute.Hour.ToString();
            textBoxMinute.Text = dtTimeMinute.Minute.ToString();
        }
        //Load contact file
        private void LoadXMLConfiguration()
        {
            // The contacts file sits in the application base directory. Its path is kept in a
            // static field so that the static AddContact and DeleteContact methods write to the
            // same file.
            _xmlFilePath = _workPath + "\\RadioGroupIDConfig.xml";
            try
            {
                XDocument docXML;
                // If the file is missing, it is created with a Config root that holds empty
                // RadioID and GroupID sections, and nothing is loaded. Otherwise every child of
                // each section is read as an alias, from its name attribute, and an ID, from its
                // text.
                if (!File.Exists(_xmlFilePath))
                {
                    using (FileStream Fs = new FileStream(_xmlFilePath, FileMode.Create))
                    {
                        docXML = new XDocument(new XElement("Config", new XElement("RadioID"), new XElement("GroupID")));
                        Fs.Dispose();
                    }
                    docXML.Save(_xmlFilePath);
                }
                else
                {
                    docXML = XDocument.Load(_xmlFilePath);
                    XElement rinfo = docXML.Element("Config").Element("RadioID");
                    XElement ginfo = docXML.Element("Config").Element("GroupID");
                    // Each element under RadioID yields an ID and an alias. A missing name
                    // attribute throws, and the outer catch then stops the load, keeping the
                    // entries read so far.
                    var rinfos = from strIP in rinfo.Elements()
                                 select new
                                 {
                                     radioID = strIP.Value,
                                     radioName = strIP.Attribute("name").Value
                                 };
                    foreach (var r in rinfos)
                    {
                        if (r != null)
                        {
                            // The alias-to-ID map throws on a repeated alias, which ends the load
                            // through the catch; int.Parse has the same effect on non-numeric
                            // text. A repeated ID is tolerated, and the ID-to-alias map keeps the
                            // first alias seen for it, so an ID listed under two aliases is
                            // displayed with the earlier one.
                            PrivateContactNameList.Add(r.radioName, int.Parse(r.radioID));
                            if (!PrivateContactIDList.ContainsKey(int.Parse(r.radioID)))
                            {
                                PrivateContactIDList.Add(int.Parse(r.radioID), r.radioName);
                            }
                            // This alias list becomes the items source of the private combo box
                            // once RENTANIX_Initialized binds it.
                            PrivateNameList.Add(r.radioName);
                        }
                    }
                    var ginfos = from strIP in ginfo.Elements()
                                 select new
                                 {
                                     groupID = strIP.Value,
                                     groupName = strIP.Attribute("name").Value
                                 };
                    foreach (var g in ginfos)
                    {
                        if (g != null)
                        {
                            // Group entries follow the same rules as radio entries: a repeated
                            // group alias or a non-numeric ID stops the rest of the load, while a
                            // repeated ID keeps its first alias.
                            GroupContactNameList.Add(g.groupName, int.Parse(g.groupID));
                            if (!GroupContactIDList.ContainsKey(int.Parse(g.groupID)))
                            {
                                GroupContactIDList.Add(int.Parse(g.groupID), g.groupName);
                            }
                            GroupNameList.Add(g.groupName);
                        }
                    }
                    // The first alias is preselected only when at least one was loaded. An empty
                    // section leaves the combo box at index -1, which btnSendTMS_Click and
                    // btnPTTCall_Click treat as no recipient.
                    if (PrivateNameList.Count > 0)
                    {
                        comboBoxRadioIDTMS.SelectedIndex = 0;
                    }
                    if (GroupNameList.Count > 0)
                    {
                        comboBoxGroupIDTMS.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        ///  Contact Save
        /// </summary>
        /// <param name="xelement"></param>
        /// <param name="value"></param>
        /// <param name="name"></param>
        public static void AddContact(string xelement, string value, string name)
        {
            // Appends one value element, with the alias in its name attribute and the ID as its
            // text, under the section named by xelement (RadioID or GroupID in the file that
            // LoadXMLConfiguration creates), then saves. Only the file changes; the in-memory
            // alias lists and dictionaries stay as they are. A missing file, a missing section or
            // an I/O error is silently ignored.
            try
            {
                //Load local .xml file
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(_xmlFilePath);
                //Add element
                XmlNode store = xmldoc.SelectSingleNode("Config").SelectSingleNode(xelement);
                XmlElement MDInfo_element = xmldoc.CreateElement("value");
                MDInfo_element.SetAttribute("name", name);
                MDInfo_element.InnerText = value;
                store.AppendChild(MDInfo_element);
                //Save .xml
                xmldoc.Save(_xmlFilePath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Contact deletion
        /// </summary>
        /// <param name="xelement"></param>
        /// <param name="value"></param>
        /// <param name="name"></param>
        public static void DeleteContact(string xelement, string value, string name)
        {
            // Every matching element is removed, so duplicates with the same ID and alias all go;
            // with no match the file is rewritten unchanged. The in-memory contact lists are not
            // touched, and any error, such as a missing file or section, is swallowed.
            try
            {
                XDocument docXML = XDocument.Load(_xmlFilePath);
                // Only the value element under the given section with this ID and name is removed.
                var MDInfo = from xmlElement in docXML.Element("Config").Element(xelement).Elements("value") where value == xmlElement.Value && name == (string)xmlElement.Attribute("name") select xmlElement;
                MDInfo.Remove();
                docXML.Save(_xmlFilePath);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Initialized Event Handler
        /// <summary>
        /// Registered service event handler function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RENTANIX_Initialized(object sender, EventArgs e)
        {
            try
            {
                // The framework is initialized before any service is requested. If Initialize or
                // any later step throws, the catch shows an error and closes the window instead of
                // leaving it half set up.
                _rentanix.Initialize();
                CreateRENTANIXLog();
                //Get the TMS Service object
                ServiceBase service = _rentanix.GetService(ServiceType.TMP);
                if (service != null)
                {
                    //Register the event function
                    service.Register(new RENTANIXEventHandler(EventHandler_TMS));
                    // The TMP service gets 20 * 1000 for both the dispatcher-status timeout and
                    // the target-ACK timeout; the RCP service below gets 15 * 1000 for the same
                    // two.
                    service.SetTimeOut(20 * 1000, TimeoutType.RECEIVE_STATUS_FROM_DISPATCHER_STATION);
                    service.SetTimeOut(20 * 1000, TimeoutType.RECEIVE_ACK_FROM_TARGET_RADIO);
                }
                //Get the RCP service
                service = _rentanix.GetService(ServiceType.RCP);
                if (service != null)
                {
                    //Register the event function
                    service.Register(new RENTANIXEventHandler(EventHandler_RCP));
                    service.SetTimeOut(15 * 1000, TimeoutType.RECEIVE_STATUS_FROM_DISPATCHER_STATION);
                    service.SetTimeOut(15 * 1000, TimeoutType.RECEIVE_ACK_FROM_TARGET_RADIO);
                }
                //Get the System service
                service = _rentanix.GetService(ServiceType.SYSTEM);
                if (service != null)
                {
                    // A failure while registering the SYSTEM handler is swallowed here, so the
                    // timers and bindings below are still set up. Without that handler no channel
                    // is ever added, and sends and calls then report that no dispatch station is
                    // connected.
                    try
                    {
                        service.Register(new RENTANIXEventHandler(EventHandler_SYS));
                    }
                    catch (Exception)
                    { }
                }
                //Apply for the timer
                _MessageTimer = new System.Timers.Timer(2000);
                _MessageTimer.Elapsed += new ElapsedEventHandler(_MessageTimer_Elapsed);
                _MessageTimer.Start();

                // The talk timer is only hooked up here. The voice branches of the call handlers
                // start it, and the CALL_END branches stop it.
                _talkTimeTimer.Elapsed += new ElapsedEventHandler(_talkTimeTimer_Elapsed);

                //The name list of private and group initialization
                comboBoxRadioIDTMS.ItemsSource = PrivateNameList;
                comboBoxGroupIDTMS.ItemsSource = GroupNameList;

                //The message and calling record of initialization
                dataGridMessageList.ItemsSource = _messageList;
                // The grids bind to ObservableCollections, so Add, Remove and Clear on these lists
                // appear in the grids directly. Where a row's fields are changed in place, the
                // message code calls Items.Refresh.
                dataGridCallLog.ItemsSource = _callInfoList;
            }
            catch
            {
                MessageBox.Show("RENTANIX Initial error!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Handles channel reports from the SYSTEM service. A deletion removes the matching channel
        /// and shows the disconnected state. A creation records the channel, makes it the dispatch
        /// station and, on a UART_TO_IP link, sets up audio. Events of any other kind are ignored,
        /// and exceptions are swallowed.
        /// </summary>
        private void EventHandler_SYS(EventBase e)
        {
            try
            {
                //Transform into ServiceEvent
                ServiceEvent command = e as ServiceEvent;
                if (command == null)
                {
                    return;
                }
                ChannelChangedReport cc = command._eventData as ChannelChangedReport;
                if (cc == null)
                {
                    return;
                }
                //Feedback of delete channel
                if (cc._isDelete)
                {
                    // A deletion is matched by channel ID, and the UI changes are marshalled to
                    // the window's dispatcher. Clearing _dispatchStationName and textBoxDispatchID
                    // makes later sends and calls report that no station is connected.
                    for (int i = 0; i < _channelList.Count; i++)
                    {
                        if (cc._channelID == _channelList[i].channelID)
                        {
                            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate
                            {
                                _channelList.RemoveAt(i);
                                textBlockConnection.Text = "Waiting for device connect......";
                                textBoxDispatchID.Text = "";
                                _dispatchStationName = "";
                            }));
                        }
                    }
                    return;
                }
                //When the channel created , return vaild parameter
                Channel channel = new Channel();
                channel.channelID = cc._channelID;
                channel.deviceID = cc._deviceID;
                channel.ip = cc._channelIP;
                channel.soltID = cc._soltID;
                channel.isPlaySound = false;
                channel.channelType = cc._channelType;

                // Only UART_TO_IP selects the UART path. USB and IP channels both count as USB
                // here, which makes PTT operations use the plain PTT button.
                if (channel.channelType == ChannelChangedReport.ChannelType.UART_TO_IP)
                {
                    _connectionType = ConnectionType.UART_TO_IP;
                }
                else
                {
                    _connectionType = ConnectionType.USB;
                }

                // The rest runs synchronously on the UI thread because it changes _channelList and
                // controls. The new channel's device ID becomes the station name that AddMessage
                // and the message timer parse as an integer and use as the sender.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate
                {
                    _channelList.Add(channel);
                    _dispatchStationName = channel.deviceID.ToString();
                    _rentanix.SetHeardBeatInterval(channel.channelID, 0);

                    // Passing a null sender makes the slot handler rebuild the slot list for an IP
                    // channel and pick the channel whose ID becomes _dispatchStationID. Without
                    // this call, commands would still go to the previous station ID, which starts
                    // at 0.
                    comboBoxSlotID_SelectionChanged(null, null);
                    // A USB link is shown as connected at once. A UART_TO_IP link is shown as
                    // connected only after EventHandler_RCP has counted two voice-routing ACKs,
                    // one for each routing request sent below.
                    if (_connectionType == ConnectionType.USB)
                    {
                        textBoxDispatchID.Text = _dispatchStationName;
                        textBlockConnection.Text = "Device:  " + channel.deviceID + "  is connected!";

                    }

                    else
                    {
                        // Requests the PCMU RTP type, then two voice routes: index 0
                        // (SINK_TO_SOURCE) and index 3 (SOURCE_TO_SINK), both on ROUTE_PC_AXD.
                        // Each step is followed by a 2-second pause, and because these sleeps run
                        // inside Invoke, the UI thread is held for about six seconds.
                        ConfigPCMU();
                        Thread.Sleep(2000);
                        InitUartToIPChannel(0);
                        Thread.Sleep(2000);
                        InitUartToIPChannel(3);
                        Thread.Sleep(2000);
                    }
                }));
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Counts voice-routing ACKs on the UI thread. EventHandler_SYS sends two routing requests
        /// for a UART_TO_IP channel, so the second ACK shows the station as connected and resets
        /// the count to 0.
        /// </summary>
        private int RCP_DigitalVoiceRoutingSwitchACK_Count = 0;

        /// <summary>
        /// Service event handler
        /// </summary>
        /// <param name="e"></param>
        private void EventHandler_TMS(EventBase e)
        {
            try
            {
                ServiceEvent serviceEvent = e as ServiceEvent;
                if (serviceEvent == null)
                {
                    return;
                }

                // Received private and group messages, in both normal and large forms, go to
                // ReceiveMessageHandler. Confirmations of sent messages go to ReceiveMessageACK.
                // Other opcodes and events that are not ServiceEvents are dropped, and any
                // exception is swallowed.
                OptionCode opcode = serviceEvent._opcode;
                switch (opcode)
                {
                    //Received private and group messages
                    case OptionCode.TMP_PRIVATE_NEED_ACK_REQUEST:
                    case OptionCode.TMS_LARGE_MSG_REQUEST:
                    case OptionCode.TMP_GROUP_REQUEST:
                    case OptionCode.TMS_GRP_LARGE_MSG_REQUEST:
                    case OptionCode.TMS_MSG_RECVED:
                    case OptionCode.TMS_MSG_FULL_RECVED:
                    case OptionCode.TMS_GRP_MSG_RECVED:
                    case OptionCode.TMS_GRP_MSG_FULL_RECVED:
                        {
                            ReceiveMessageHandler(serviceEvent);
                            break;
                        }
                    //Confirmation of sent messages
                    case OptionCode.TMP_PRIVATE_ANSWER:
                    case OptionCode.TMS_LARGE_MSG_RECVED_CONFORIMATION:
                    case OptionCode.TMP_GROUP_ANSWER:
                    case OptionCode.TMS_GRP_LARGE_MSG_RECVED_CONFORIMATION:
                        {
                            ReceiveMessageACK(serviceEvent);
                            break;
                        }
                    default:
                        break;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Service event handler
        /// </summary>
        /// <param name="e"></param>
        private void EventHandler_RCP(EventBase e)
        {
            try
            {
                ServiceEvent serviceEvent = e as ServiceEvent;
                if (serviceEvent == null)
                {
                    return;
                }
                //Judge the current opcode
                Console.WriteLine(DateTime.Now.ToString() + "    " + serviceEvent._opcode + "     retult: " + serviceEvent._eventData._result);
                // Drives the call sequence. A successful call-request answer or button
                // notification (result 0) presses PTT, voice-routing ACKs complete UART_TO_IP
                // setup, and TX and RX status reports go to OutgoingCallHandler and
                // IncomingCallHandler. A status report whose data is not of the expected type ends
                // the handler.
                OptionCode opcode = serviceEvent._opcode;
                switch (opcode)
                {
                    case OptionCode.RCP_BUTTON_OPERATION_NTFY:       //PTT
                    case OptionCode.RCP_CALL_REQUEST_ANSWER:
                        {
                            // Only result 0 leads to the press. PTT2 is used on a UART_TO_IP link
                            // and PTT otherwise, the same choice that every PTT operation in this
                            // window makes.
                            if (serviceEvent._eventData._result == 0)
                            {
                                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                {
                                    if (_connectionType == ConnectionType.UART_TO_IP)
                                    {
                                        PTTOperation(DorraRo.Buttons.PTT2, DorraRo.ButtonOperation.PRESE);
                                    }
                                    else
                                    {
                                        PTTOperation(DorraRo.Buttons.PTT, DorraRo.ButtonOperation.PRESE);
                                    }
                                }));
                            }

                            break;
                        }
                    case OptionCode.RCP_DigitalVoiceRoutingSwitchACK:     //RCP_DIGITAL_VOICE_ROUTING_SWITCH_ACK
                        {
                            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                RCP_DigitalVoiceRoutingSwitchACK_Count++;
                                if (RCP_DigitalVoiceRoutingSwitchACK_Count >= 2)
                                {
                                    RCP_DigitalVoiceRoutingSwitchACK_Count = 0;
                                    textBoxDispatchID.Text = _dispatchStationName;
                                    textBlockConnection.Text = "Device:  " + _dispatchStationName + "  is connected!";
                                }
                            }));
                            break;
                        }
                    case OptionCode.RCP_TX_STATUS_REPORT:   //Call status information events
                        {
                            BroadcastTransmitStateReport state = serviceEvent._eventData as BroadcastTransmitStateReport;
                            if (state == null)
                            {
                                return;
                            }
                            OutgoingCallHandler(state, serviceEvent);
                            break;
                        }
                    case OptionCode.RCP_RX_STATUS_REPORT:
                        {
                            BroadcastReceivedStateReport rx_status = serviceEvent._eventData as BroadcastReceivedStateReport;
                            if (rx_status == null)
                            {
                                return;
                            }
                            IncomingCallHandler(rx_status, serviceEvent);
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        #region The event handler function
        /// <summary>
        /// TMS message handler
        /// </summary>
        /// <param name="serviceEvent"></param>
        private void ReceiveMessageHandler(ServiceEvent serviceEvent)
        {
            try
            {
                // Builds one message-list row for each received message, on the UI thread. It
                // takes the next shared index, stamps the local time, maps the opcode to private
                // or group, names the sender and recipient, marks the row success, appends it to
                // the grid and saves it as a CSV line. An event whose data is not
                // TextMessageReceivedData is dropped.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    //Transform the eventData
                    TextMessageReceivedData msgReceive = serviceEvent._eventData as TextMessageReceivedData;
                    if (msgReceive == null)
                    {
                        return;
                    }
                    // Receiving a message also clears _isMessaging, so RadioBtnContact_Checked
                    // stops ignoring clicks and checkBoxTimeSend_Click no longer keeps Send
                    // disabled for a pending private send.
                    _index_num++;
                    this._isMessaging = false;
                    //Show the SMS List page
                    tabControl1.SelectedIndex = 0;
                    MessageInfo messageInfo = new MessageInfo();
                    messageInfo.Index = _index_num.ToString();
                    messageInfo.DateTimeString = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    messageInfo.MessageType = ChangeMessageType(serviceEvent._opcode);
                    //Sender
                    messageInfo.Sender = ((int)serviceEvent._remoteIP & 0x00ffffff).ToString();
                    if (PrivateContactIDList.ContainsKey(int.Parse(messageInfo.Sender)))
                    {
                        messageInfo.Sender = PrivateContactIDList[int.Parse(messageInfo.Sender)];
                    }
                    //Recipient
                    int localIP = (int)serviceEvent._localIP & 0x00ffffff;
                    if (messageInfo.MessageType == MessageType.Private_Message)
                    {
                        if (PrivateContactNameList.ContainsValue(localIP))
                        {
                            messageInfo.Contact = PrivateContactIDList[localIP];
                        }
                        else
                        {
                            messageInfo.Contact = localIP.ToString();
                        }
                    }
                    else
                    {
                        if (GroupContactNameList.ContainsValue(localIP))
                        {
                            messageInfo.Contact = GroupContactIDList[localIP];
                        }
                        else
                        {
                            messageInfo.Contact = localIP.ToString();
                        }
                    }
                    //Content
                    messageInfo.Content = msgReceive._content.ToString();
                    //Result
                    messageInfo.Result = "success";
                    //Display in Message list           
                    _messageList.Add(messageInfo);
                    //Save message
                    SaveMessageList(messageInfo.Index + "," + messageInfo.DateTimeString + "," + messageInfo.MessageType + "," + messageInfo.Sender + "," + messageInfo.Contact + ",\"" + messageInfo.Content + "\"," + messageInfo.Result);


                    // Selects and scrolls to the new last row. The CSV line saved just before
                    // wraps the content in quotes, and SaveMessageList routes content that
                    // contains carriage returns through ParseContent.
                    DataGridMessageListScoll(_messageList.Count - 1);


                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// TMS message ACK handler
        /// </summary>
        /// <param name="serviceEvent"></param>
        private void ReceiveMessageACK(ServiceEvent serviceEvent)
        {
            try
            {
                // ACKs are matched to sent messages by request ID through _messageInfoDict, which
                // SendMessage fills, and an ACK with an unknown ID is ignored. Result 0 marks the
                // message success and any other value failure. The MessageInfo object changed is
                // the same one held in _messageList, so refreshing the grid shows the new result.
                if (!this._messageInfoDict.ContainsKey(serviceEvent._requestID))
                {
                    return;
                }
                this._isMessaging = false;
                // After the UI update, the row is written to the day's message CSV with its final
                // result. The send itself writes no row, so this is where a sent message reaches
                // the file.
                MessageInfo message = this._messageInfoDict[serviceEvent._requestID];
                message.Result = (serviceEvent._eventData._result == 0) ? "success" : "failure";

                // On the UI thread, Send and PTT are re-enabled, undoing the lock that
                // btnSendTMS_Click applies to an immediate private send. The grid then selects the
                // acknowledged row if it is still listed (it may have been deleted or cleared),
                // and otherwise the last row.
                this.dataGridMessageList.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    try
                    {
                        tabControl1.SelectedIndex = 0;
                        this.btnSendTMS.IsEnabled = true;
                        this.btnPTTCall.IsEnabled = true;
                        if (_messageList.Contains(message))
                        {
                            this.dataGridMessageList.SelectedItem = message;
                            this.dataGridMessageList.Items.Refresh();
                            DataGridMessageListScoll(this.dataGridMessageList.SelectedIndex);
                        }
                        else
                        {
                            this.dataGridMessageList.Items.Refresh();
                            DataGridMessageListScoll(_messageList.Count - 1);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.Write(e);
                    }

                }));
                //Save message
                SaveMessageList(message.Index + "," + message.DateTimeString + "," + message.MessageType + "," + message.Sender + "," + message.Contact + ",\"" + message.Content + "\"," + message.Result);


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Processing RCP_BROADCAST_TRANSMIT_STATE_NTFY message
        /// </summary>
        /// <param name="state"></param>
        /// <param name="serviceEvent"></param>
        private void OutgoingCallHandler(BroadcastTransmitStateReport state, ServiceEvent serviceEvent)
        {
            try
            {
                // Updates call state and the UI from transmit status reports, on the UI thread.
                // Each report is checked against TOT, HANG_TIME, VOICE_TX_OR_RX and CALL_END in
                // turn. A report that matches none of them only clears _hangTime and switches to
                // the call-log tab.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    this._hangTime = false;
                    tabControl1.SelectedIndex = 1;
                    int remoteIP = ((int)serviceEvent._remoteIP & 0x00ffffff);
                    // On TOT the handler releases PTT itself (PTT2 on UART_TO_IP) and marks the
                    // call ended.
                    if (state._processType == ProcessType.TOT)
                    {
                        if (_connectionType == ConnectionType.UART_TO_IP)
                        {
                            PTTOperation(DorraRo.Buttons.PTT2, DorraRo.ButtonOperation.RELEASE);
                        }
                        else
                        {
                            PTTOperation(DorraRo.Buttons.PTT, DorraRo.ButtonOperation.RELEASE);
                        }
                        _callEnd = true;
                    }
                    // Hang time sets _hangTime, which turns the next PTT click into a talk-back
                    // press instead of a new call request. It also clears _callEnd, so the next
                    // voice report keeps the original start time and contact.
                    if (state._processType == ProcessType.HANG_TIME)
                    {
                        _hangTime = true;
                        _callEnd = false;
                        this.labelCallTip.Content = "Hang time";
                        this.btnPTTCall.Background = new SolidColorBrush(Color.FromArgb(255, 94, 139, 112));
                        if (checkBoxTimerSend.IsChecked == false)
                        {
                            this.btnSendTMS.IsEnabled = false;
                        }
                    }
                    if (state._processType == ProcessType.VOICE_TX_OR_RX)
                    {
                        this._isCalling = true;
                        //Play the sound 
                        if (_connectionType == ConnectionType.UART_TO_IP)
                        {
                            PlaySound(true);
                        }
                        if (checkBoxTimerSend.IsChecked == false)
                        {
                            this.btnSendTMS.IsEnabled = false;
                        }
                        // Only one call-log row is made per dispatch station ID until CALL_END
                        // removes the key. Several voice reports of one call, including those
                        // after hang time, therefore update the same row.
                        if (!_dictionaryCallInfo.ContainsKey(_dispatchStationID))
                        {
                            this._callIndex++;
                            this._callInfo = new CallInfo();
                            this._callInfo.Index = this._callIndex.ToString();
                            this._callInfo.DateTimeString = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");
                            this._callInfo.Status = "Outgoing call";
                            this._callInfoList.Add(this._callInfo);
                            _dictionaryCallInfo.Add(_dispatchStationID, _callInfo);
                            DataGridCallLogScoll(_callInfoList.Count - 1);
                        }
                        this.labelCallType.Content = "Outgoing call:";
                        this.labelCallTip.Content = "Calling......";
                        this.labelCallType.Visibility = Visibility.Visible;
                        this.labelCallNum.Visibility = Visibility.Visible;
                        this.labelTalkTime.Visibility = Visibility.Visible;
                        this.btnPTTCall.Background = new SolidColorBrush(Color.FromArgb(255, 240, 86, 86));
                        // The talk clock restarts only while _callEnd is true. A voice report that
                        // follows hang time keeps counting from the first start.
                        if (_callEnd)
                        {
                            this._startTalkTime = DateTime.Now;
                            this.labelTalkTime.Content = "00:00:00";
                        }
                        // The label first shows the remote ID from the masked address; the
                        // call-type branches below replace it with the selected alias or the
                        // remembered contact.
                        this.labelCallNum.Content = remoteIP;
                        _talkTimeTimer.Start();

                        // For a fresh private or group call, the contact comes from the combo box
                        // text and is remembered in callBack. After hang time, callBack supplies
                        // the label, so a changed selection does not relabel the call. An all call
                        // always labels itself All.
                        if (state._callType == CallType.PRIVATE)
                        {
                            if (_callEnd)
                            {
                                this._callInfo.CallType = "Private";
                                this.labelCallNum.Content = comboBoxRadioIDTMS.Text;
                                this._callInfo.Contact = comboBoxRadioIDTMS.Text;
                                this.callBack.Contact = comboBoxRadioIDTMS.Text;

                            }
                            else
                            {
                                this.labelCallNum.Content = callBack.Contact;
                            }

                            this.ChangeCallImageStatu(IMAGE_INDIVIDUAL_OUT);
                        }
                        if (state._callType == CallType.GROUP)
                        {

                            if (_callEnd)
                            {
                                this._callInfo.CallType = "Group";
                                this.labelCallNum.Content = comboBoxGroupIDTMS.Text;
                                this._callInfo.Contact = comboBoxGroupIDTMS.Text;
                                this.callBack.Contact = comboBoxGroupIDTMS.Text;
                            }
                            else
                            {
                                this.labelCallNum.Content = callBack.Contact;
                            }
                            this.ChangeCallImageStatu(IMAGE_PDT_GROUP_OUT);
                        }
                        if (state._callType == CallType.ALL)
                        {
                            this.ChangeCallImageStatu(IMAGE_ALLCALL_PDT_OUT);
                            this.labelCallNum.Content = "All";
                            this._callInfo.CallType = "All Call";
                            this._callInfo.Contact = "All";
                        }

                    }
                    // CALL_END resets the flags, re-enables Send and stops the talk clock. The end
                    // image is chosen from the checked radio button, not from the report's call
                    // type. The call's row then gets the last displayed talk time and is appended
                    // to the call CSV, and its dictionary key is removed so that the next call
                    // makes a new row.
                    if (state._processType == ProcessType.CALL_END)
                    {
                        this.labelCallTip.Content = "Call End";
                        this._isCalling = false;
                        this._callEnd = true;
                        this.btnSendTMS.IsEnabled = true;
                        this.ChangeCallImageStatu(IMAGE_INDIVIDUAL_END);
                        this.labelCallType.Visibility = Visibility.Hidden;
                        this.labelCallNum.Visibility = Visibility.Hidden;
                        this.btnPTTCall.Background = new SolidColorBrush(Color.FromArgb(255, 94, 139, 112));
                        this._talkTimeTimer.Stop();
                        if (RadioBtnPrivateMsg.IsChecked == true)
                        {
                            ChangeCallImageStatu(IMAGE_INDIVIDUAL_END);
                        }
                        else if (RadioBtnGroupMsg.IsChecked == true)
                        {
                            ChangeCallImageStatu(IMAGE_GROUP_END);
                        }
                        else
                        {
                            ChangeCallImageStatu(IMAGE_ALL_END);
                        }
                        if (_dictionaryCallInfo.ContainsKey(_dispatchStationID))
                        {
                            CallInfo callInfo = _dictionaryCallInfo[_dispatchStationID];
                            callInfo.TalkTime = this.labelTalkTime.Content.ToString();
                            SaveCallList(callInfo);
                            _dictionaryCallInfo.Remove(_dispatchStationID);
                        }
                    }
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// RCP_BROADCAST_RECEIVED_STATE_NTFY
        /// </summary>
        /// <param name="rx_status"></param>
        /// <param name="serviceEvent"></param>
        private void IncomingCallHandler(BroadcastReceivedStateReport rx_status, ServiceEvent serviceEvent)
        {
            try
            {
                // Does for receive status reports what OutgoingCallHandler does for transmit
                // reports, on the UI thread. Hang time re-enables PTT for a reply, and voice
                // disables it. The caller's alias is looked up from the remote ID, and a group
                // call also shows the group taken from the local ID.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    this._hangTime = false;
                    tabControl1.SelectedIndex = 1;
                    int remoteIP = ((int)serviceEvent._remoteIP & 0x00ffffff);
                    int localIP = ((int)serviceEvent._localIP & 0x00ffffff);
                    // During hang time _isCalling stays true, so a PTT click goes through the
                    // _hangTime branch of btnPTTCall_Click and presses PTT to answer.
                    if (rx_status._process == ProcessType.HANG_TIME)
                    {
                        btnPTTCall.IsEnabled = true;
                        this._isCalling = true;
                        if (checkBoxTimerSend.IsChecked == false)
                        {
                            this.btnSendTMS.IsEnabled = false;
                        }
                        this._hangTime = true;
                        _callEnd = false;
                        this.labelCallTip.Content = "Hang time";
                    }
                    if (rx_status._process == ProcessType.VOICE_TX_OR_RX)
                    {
                        // PTT stays disabled until hang time or CALL_END re-enables it.
                        btnPTTCall.IsEnabled = false;
                        this._isCalling = true;
                        //Play the sound 
                        if (_connectionType == ConnectionType.UART_TO_IP)
                        {
                            PlaySound(true);
                        }
                        // New rows follow the same one-row-per-station-ID rule as outgoing calls,
                        // with the status Incoming call.
                        if (!_dictionaryCallInfo.ContainsKey(_dispatchStationID))
                        {
                            this._callIndex++;
                            this._callInfo = new CallInfo();
                            this._callInfo.Index = this._callIndex.ToString();
                            this._callInfo.DateTimeString = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");
                            this._callInfo.Status = "Incoming call";
                           
                            this._callInfoList.Add(this._callInfo);
                            _dictionaryCallInfo.Add(_dispatchStationID, _callInfo);
                            DataGridCallLogScoll(_callInfoList.Count - 1);
                        }


                        //Judge is calling
                        if (checkBoxTimerSend.IsChecked == false)
                        {
                            this.btnSendTMS.IsEnabled = false;
                        }
                        this.labelCallTip.Content = "Calling......";
                        this.labelGroupCall.Content = "";
                        if (_callEnd)
                        {
                            this._startTalkTime = DateTime.Now;
                            this.labelTalkTime.Content = "00:00:00";
                        }
                        this.labelCallType.Visibility = Visibility.Visible;
                        this.labelCallNum.Visibility = Visibility.Visible;
                        this.labelTalkTime.Visibility = Visibility.Visible;
                        this.labelCallType.Content = "Incoming call:";
                        this.labelCallNum.Content = remoteIP;
                        // The displayed caller is the remote ID, replaced by its radio alias when
                        // one is known. That label text is what the call log stores as the contact
                        // of a fresh call.
                        if (PrivateContactIDList.ContainsKey(remoteIP))
                        {
                            this.labelCallNum.Content = PrivateContactIDList[remoteIP];
                        }
                        _talkTimeTimer.Start();
                        if (rx_status._callType == CallType.PRIVATE)
                        {
                            if (_callEnd)
                            {
                                this._callInfo.CallType = "Private";
                                this._callInfo.Contact = this.labelCallNum.Content.ToString();
                            }
                          
                            // callBack is updated on every private voice report, while the row's
                            // contact is set only when the call is fresh.
                            this.callBack.Contact = this.labelCallNum.Content.ToString();
                            this.ChangeCallImageStatu(IMAGE_INDIVIDUAL_IN);
                        }
                        if (rx_status._callType == CallType.GROUP)
                        {
                            // The group label starts with the numeric local ID and is replaced by
                            // the group alias when one is known. For a fresh group call, the row's
                            // call type becomes this label text (Group: followed by the alias or
                            // ID), and its contact is the caller.
                            this.labelGroupCall.Content = "Group: " + localIP;
                            if (GroupContactIDList.ContainsKey(localIP))
                            {
                                this.labelGroupCall.Content = "Group: " + GroupContactIDList[localIP];
                            }
                            if (_callEnd)
                            {
                                this._callInfo.CallType = this.labelGroupCall.Content.ToString();
                                this._callInfo.Contact = this.labelCallNum.Content.ToString();
                            }
                            this.callBack.CallType =  this.labelGroupCall.Content.ToString();
                            this.callBack.Contact =this.labelCallNum.Content.ToString();
                            this.ChangeCallImageStatu(IMAGE_PDT_GROUP_IN);
                        }
                        if (rx_status._callType == CallType.ALL)
                        {
                            this.ChangeCallImageStatu(IMAGE_ALLCALL_PDT_IN);
                            this._callInfo.CallType = "All Call";
                            this._callInfo.Contact = "All";
                        }
                    }

                    if (rx_status._process == ProcessType.CALL_END)
                    {
                        this._callEnd = true;
                        this._isCalling = false;
                        this.btnSendTMS.IsEnabled = true;
                        btnPTTCall.IsEnabled = true;
                        this.labelCallTip.Content = "Call End";
                        this.labelGroupCall.Content = "";
                        this.labelCallType.Visibility = Visibility.Hidden;
                        this.labelCallNum.Visibility = Visibility.Hidden;
                        this._talkTimeTimer.Stop();

                        // Unlike in OutgoingCallHandler, the end image here follows the report's
                        // call type. The row is then completed and saved in the same way as for an
                        // outgoing call.
                        if (rx_status._callType == CallType.PRIVATE)
                        {
                            this.ChangeCallImageStatu(IMAGE_INDIVIDUAL_END);
                        }
                        if (rx_status._callType == CallType.GROUP)
                        {
                            this.ChangeCallImageStatu(IMAGE_GROUP_END);
                        }
                        if (rx_status._callType == CallType.ALL)
                        {
                            this.ChangeCallImageStatu(IMAGE_ALL_END);
                        }
                        //Save messages and update the display
                        if (_dictionaryCallInfo.ContainsKey(_dispatchStationID))
                        {
                            CallInfo callInfo = _dictionaryCallInfo[_dispatchStationID];
                            callInfo.TalkTime = this.labelTalkTime.Content.ToString();
                            SaveCallList(callInfo);
                            _dictionaryCallInfo.Remove(_dispatchStationID);
                        }
                    }
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the receive-side call logic for a given call type and process type without a
        /// dispatcher hop, so it must be called on the UI thread. It follows IncomingCallHandler,
        /// except that PTT is not disabled during voice, the caller's alias is looked up only for
        /// private calls, and callBack is not updated.
        /// </summary>
        private void CallHandler(ServiceEvent serviceEvent, CallType callType, ProcessType processType)
        {
            this._hangTime = false;
            tabControl1.SelectedIndex = 1;
            int remoteIP = ((int)serviceEvent._remoteIP & 0x00ffffff);
            int localIP = ((int)serviceEvent._localIP & 0x00ffffff);
            if (processType == ProcessType.HANG_TIME)
            {
                btnPTTCall.IsEnabled = true;
                this._isCalling = true;
                this._hangTime = true;
                _callEnd = false;
                this.labelCallTip.Content = "Hang time";
                if (checkBoxTimerSend.IsChecked == false)
                {
                    this.btnSendTMS.IsEnabled = false;
                }
            }
            if (processType == ProcessType.VOICE_TX_OR_RX)
            {
                this._isCalling = true;
                //Play the sound 
                if (_connectionType == ConnectionType.UART_TO_IP)
                {
                    PlaySound(true);
                }
                //Judge is calling
                if (checkBoxTimerSend.IsChecked == false)
                {
                    this.btnSendTMS.IsEnabled = false;
                }
                // New rows follow the same one-row-per-station-ID rule and are always marked
                // Incoming call.
                if (!_dictionaryCallInfo.ContainsKey(_dispatchStationID))
                {
                    this._callIndex++;
                    this._callInfo = new CallInfo();
                    this._callInfo.Index = this._callIndex.ToString();
                    this._callInfo.DateTimeString = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");
                    this._callInfo.Status = "Incoming call";
                    this._callInfoList.Add(this._callInfo);
                    _dictionaryCallInfo.Add(_dispatchStationID, _callInfo);
                    DataGridCallLogScoll(_callInfoList.Count - 1);
                }
                if (_callEnd)
                {
                    this._startTalkTime = DateTime.Now;
                    this.labelTalkTime.Content = "00:00:00";
                }
                this.labelCallType.Visibility = Visibility.Visible;
                this.labelCallNum.Visibility = Visibility.Visible;
                this.labelTalkTime.Visibility = Visibility.Visible;
                this.labelGroupCall.Content = "";
                this.labelCallType.Content = "Incoming call:";
                this.labelCallTip.Content = "Calling......";
                this.labelCallNum.Content = remoteIP;
                _talkTimeTimer.Start();
                if (callType == CallType.PRIVATE)
                {
                    this.ChangeCallImageStatu(IMAGE_INDIVIDUAL_IN);
                    if (PrivateContactIDList.ContainsKey(remoteIP))
                    {
                        this.labelCallNum.Content = PrivateContactIDList[remoteIP];
                    }
                    if (_callEnd)
                    {
                        this._callInfo.CallType = "Private";
                        this._callInfo.Contact = this.labelCallNum.Content.ToString();
                    }
                }
                if (callType == CallType.GROUP)
                {
                    this.ChangeCallImageStatu(IMAGE_PDT_GROUP_IN);
                    this.labelGroupCall.Content = "Group: " + localIP;
                    if (GroupContactIDList.ContainsKey(localIP))
                    {
                        this.labelGroupCall.Content = "Group: " + GroupContactIDList[localIP];
                    }
                    if (_callEnd)
                    {
                        this._callInfo.CallType = this.labelGroupCall.Content.ToString();
                        this._callInfo.Contact = this.labelCallNum.Content.ToString();
                    }
                }
                if (callType == CallType.ALL)
                {
                    this.ChangeCallImageStatu(IMAGE_ALLCALL_PDT_IN);
                    this._callInfo.CallType = "All Call";
                    this._callInfo.Contact = "All";
                }
            }
            if (processType == ProcessType.CALL_END)
            {
                this._callEnd = true;
                this._isCalling = false;
                this.btnSendTMS.IsEnabled = true;
                btnPTTCall.IsEnabled = true;
                this.labelCallTip.Content = "Call End";
                this.labelGroupCall.Content = "";
                this.labelCallType.Visibility = Visibility.Hidden;
                this.labelCallNum.Visibility = Visibility.Hidden;
                this._talkTimeTimer.Stop();

                if (callType == CallType.PRIVATE)
                {
                    this.ChangeCallImageStatu(IMAGE_INDIVIDUAL_END);
                }
                if (callType == CallType.GROUP)
                {
                    this.ChangeCallImageStatu(IMAGE_GROUP_END);
                }
                if (callType == CallType.ALL)
                {
                    this.ChangeCallImageStatu(IMAGE_ALL_END);
                }
                //Save messages and update the display
                if (_dictionaryCallInfo.ContainsKey(_dispatchStationID))
                {
                    CallInfo callInfo = _dictionaryCallInfo[_dispatchStationID];
                    callInfo.TalkTime = this.labelTalkTime.Content.ToString();
                    SaveCallList(callInfo);
                    _dictionaryCallInfo.Remove(_dispatchStationID);
                }
            }
        }

        #endregion
        #endregion


        #region checkBox selection Send
        /// <summary>
        /// .定时 Send Message use timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxTimeSend_Click(object sender, RoutedEventArgs e)
        {
            // Send is enabled on every mode change unless All Call is selected, the same selection
            // under which RadioBtnContact_Checked keeps Send disabled.
            if (RadioBtnAllCall.IsChecked == false)
            {
                btnSendTMS.IsEnabled = true;
            }
            if (checkBoxTimerSend.IsChecked == true)//.定时发送
            {
                // In scheduled mode, _isStartTimerMessing makes btnSendTMS_Click read the date and
                // time controls, and AddMessage queue the message instead of sending it.
                _isStartTimerMessing = true;
                btnSendTMS.Content = "Queue";
                datePicker.Visibility = Visibility.Visible;
                textBoxHour.Visibility = Visibility.Visible;
                label1.Visibility = Visibility.Visible;
                textBoxMinute.Visibility = Visibility.Visible;
            }
            else
            {
                // Leaving scheduled mode restores the immediate Send button, which stays disabled
                // while a call or a private send is in progress.
                _isStartTimerMessing = false;
                this.btnSendTMS.Content = "Send";
                if (_isCalling == true || _isMessaging == true)
                {
                    this.btnSendTMS.IsEnabled = false;
                }
                datePicker.Visibility = Visibility.Hidden;
                textBoxHour.Visibility = Visibility.Hidden;
                label1.Visibility = Visibility.Hidden;
                textBoxMinute.Visibility = Visibility.Hidden;
            }
        }


        /// <summary>
        /// .定时 Posting monitor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _MessageTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Runs every 2 seconds, off the UI thread. The first pass marks due messages. The
                // second pass handles only the first due message per tick, so two messages due
                // together go out on consecutive ticks, about 2 seconds apart.
                if (_timerMessageList.Count == 0)
                {
                    return;
                }

                foreach (MessageInfo message in _timerMessageList)
                {
                    if (!message.IsSendNow)
                    {
                        // A message is picked up once its time is at most 2 seconds ahead, which
                        // matches the 2000 ms tick; one whose time has passed because a tick ran
                        // late is picked up too.
                        TimeSpan timeSpan = message.Date_Time - DateTime.Now; //Time period
                        //Judge whether time to send 
                        if (timeSpan.TotalSeconds <= 2)
                        {
                            message.IsSendNow = true;
                        }
                    }
                }
                foreach (MessageInfo message in _timerMessageList)
                {
                    if (message.IsSendNow)
                    {
                        //Judge whether to connect the dispatch station
                        if (_dispatchStationName == null || _dispatchStationName == "")
                        {
                            message.Result = "failure";
                            SaveMessageList(message.Index + "," + message.DateTimeString + "," + message.MessageType + "," + message.Sender + "," + message.Contact + ",\"" + message.Content + "\"," + message.Result);
                            _timerMessageList.Remove(message);//Remove from the timer list
                            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                this.btnSendTMS.IsEnabled = true;
                                this.btnPTTCall.IsEnabled = true;
                                this.dataGridMessageList.Items.Refresh();
                            }));
                            break;
                        }
                        else
                        {
                            // The sender is set at send time, not when the message was queued,
                            // using the station connected now. It is shown as an alias when the
                            // station's device ID is a known radio ID.
                            if (PrivateContactIDList.ContainsKey(int.Parse(_dispatchStationName)))
                            {
                                message.Sender = PrivateContactIDList[int.Parse(_dispatchStationName)];
                            }
                            else
                            {
                                message.Sender = _dispatchStationName;
                            }
                            // SendMessage removes the message from the queue once it has a request
                            // ID. If it returns without one, the message stays queued with
                            // IsSendNow set, and the next tick tries it again.
                            SendMessage(message);
                            return;
                        }
                    }
                }

            }
            catch (Exception CE)
            {
                Console.WriteLine(CE);
            }
        }
        #endregion


        #region Clicked event handler function

        /// <summary>
        /// 用户点击Send按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSendTMS_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order: non-empty text, then a selected alias for the chosen private or
            // group recipient, then either a future time in scheduled mode or a connected station
            // for an immediate send. The first failure shows a message box, and nothing is queued
            // or sent.
            if (textBoxTMSContent.Text.Length == 0)
            {
                MessageBox.Show("The message can't be empty!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (RadioBtnPrivateMsg.IsChecked == true && comboBoxRadioIDTMS.SelectedIndex == -1)
            {
                MessageBox.Show("Please select the Private Alias of Contact!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (RadioBtnGroupMsg.IsChecked == true && comboBoxGroupIDTMS.SelectedIndex == -1)
            {
                MessageBox.Show("Please select the Group Alias of Contact!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            //Timing Send 
            DateTime datetime = DateTime.Now;
            if (_isStartTimerMessing)
            {
                // The scheduled time uses the picked date with the hour and minute boxes at second
                // 0, and CheckTime requires it to be strictly later than now. Picking the current
                // minute therefore fails: at 10:15:00.5, a choice of 10:15 gives 10:15:00, which
                // is already past.
                datetime = new DateTime(datePicker.SelectedDate.Value.Year, datePicker.SelectedDate.Value.Month, datePicker.SelectedDate.Value.Day, int.Parse(textBoxHour.Text), int.Parse(textBoxMinute.Text), 00);
                if (!CheckTime(datetime))
                {
                    MessageBox.Show("Time setting can't be less than the current time!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                if (textBoxDispatchID.Text == "")
                {
                    MessageBox.Show("Please connect Dispatch station!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // An immediate private send locks Send and PTT and sets _isMessaging until
                // ReceiveMessageACK, or an incoming message, clears them. Group sends leave the
                // buttons enabled.
                if (this.RadioBtnPrivateMsg.IsChecked == true)
                {
                    this.btnSendTMS.IsEnabled = false;
                    this.btnPTTCall.IsEnabled = false;
                    this._isMessaging = true;
                }
            }

            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1.SelectedIndex = 0;//Go to message list interface
            }
            AddMessage(datetime);
        }
        /// <summary>
        /// Added into the message queue
        /// </summary>
        /// <param name="datetime"></param>
        private void AddMessage(DateTime datetime)
        {
            //Display in Message list container
            MessageInfo messageInfo = new MessageInfo();
            // Builds the row shown in the grid: pending for a queued message and sending for an
            // immediate one. The recipient's alias becomes the contact, and its numeric ID, looked
            // up by alias, becomes the request target; an alias missing from the maps leaves
            // ContactID unset here.
            messageInfo.Content = textBoxTMSContent.Text;
            if (checkBoxTimerSend.IsChecked == true)
            {
                messageInfo.Result = "pending";
            }
            else
            {
                messageInfo.Result = "sending";
            }

            messageInfo.DateTimeString = datetime.ToString("yyyy-MM-dd HH:mm:ss");
            if (RadioBtnPrivateMsg.IsChecked == true)
            {
                messageInfo.MessageType = MessageType.Private_Message;
                messageInfo.Contact = comboBoxRadioIDTMS.Text;
                if (PrivateContactNameList.ContainsKey(messageInfo.Contact))
                {
                    messageInfo.ContactID = PrivateContactNameList[messageInfo.Contact];
                }
            }
            else
            {
                messageInfo.MessageType = MessageType.Group_Message;
                messageInfo.Contact = comboBoxGroupIDTMS.Text;
                if (GroupContactNameList.ContainsKey(messageInfo.Contact))
                {
                    messageInfo.ContactID = GroupContactNameList[messageInfo.Contact];
                }
            }
            // A queued message carries its due time for the timer and gets its sender at send
            // time. An immediate message gets its sender now, from the station's device ID;
            // int.Parse relies on _dispatchStationName holding the numeric ID that
            // EventHandler_SYS stores.
            if (_isStartTimerMessing)
            {
                messageInfo.Date_Time = datetime;
            }
            else
            {
                if (PrivateContactIDList.ContainsKey(int.Parse(_dispatchStationName)))
                {
                    messageInfo.Sender = PrivateContactIDList[int.Parse(_dispatchStationName)];
                }
                else
                {
                    messageInfo.Sender = _dispatchStationName;
                }
            }
            // The index comes from the counter shared with received messages, so sent and received
            // rows form a single sequence.
            this._index_num++;
            messageInfo.Index = _index_num.ToString();
            _messageList.Add(messageInfo);
            // Queued messages also stay in _messageList, so they appear as pending until they are
            // sent.
            if (_isStartTimerMessing)
            {
                _timerMessageList.Add(messageInfo);
            }
            else
            {
                SendMessage(messageInfo);
            }
            this.dataGridMessageList.Items.Refresh();
            this.DataGridMessageListScoll(_messageList.Count - 1);
        }

        /// <summary>
        /// Send a message
        /// </summary>
        /// <param name="message"></param>
        private void SendMessage(MessageInfo message)
        {
            try
            {
                // Builds a TextMessageRequest to the message's ContactID, using the private opcode
                // that asks for an ACK or the group opcode, and sends it through the TMP service
                // to the current _dispatchStationID. The returned request ID is the key that
                // ReceiveMessageACK uses to find this message.
                DorraRo.TextMessageRequest tmRequest = new DorraRo.TextMessageRequest();
                tmRequest._msg = message.Content;
                DorraRo.OptionCode optionCode = 0;
                tmRequest._targetID = (uint)(message.ContactID);
                if (message.MessageType == MessageType.Private_Message)
                {
                    optionCode = DorraRo.OptionCode.TMP_PRIVATE_NEED_ACK_REQUEST;
                }
                else
                {
                    optionCode = DorraRo.OptionCode.TMP_GROUP_REQUEST;
                }

                int requestID = _rentanix.GetService(DorraRo.ServiceType.TMP).SendCommand(tmRequest, optionCode, _dispatchStationID);

                // On -1 the message is not registered for an ACK; it stays in both lists with its
                // current result.
                if (requestID == -1)
                {
                    return;
                }
                // A request ID already in the map is not overwritten. The earlier message keeps
                // the ACK match, and this one stays unregistered and, if it was queued, stays in
                // the timer list.
                if (_messageInfoDict.ContainsKey((uint)requestID))
                {
                    return;
                }
                _messageInfoDict.Add((uint)requestID, message);
                // For an immediate send, which was never queued, this Remove finds nothing and
                // changes nothing.
                _timerMessageList.Remove(message);//Remove from timed List
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }



     

        //Judge Send time
        private bool CheckTime(DateTime datetime)
        {
            // The time must be strictly later than now; a time equal to now counts as past.
            if (datetime > DateTime.Now)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// RENTANIX log
        /// </summary>
        private void CreateRENTANIXLog()
        {
            try
            {
                // Makes sure the fixed framework log folder under ProgramData exists once
                // Initialize has run. Any failure, such as missing rights, is ignored.
                if (!Directory.Exists(@"C:\ProgramData\RENTANIXLog"))
                {
                    Directory.CreateDirectory(@"C:\ProgramData\RENTANIXLog");
                }
            }
            catch (Exception)
            { }

        }


        /// <summary>
        /// 保存message
        /// </summary>
        /// <param name="message"></param>
        private void SaveMessageList(string message)
        {
            try
            {
                // The file name is recomputed on every call, so rows go into the file for the
                // current day, and a new file starts when the day changes.
                _messageFileName = CheckFileName("message list");
                // A missing file is created empty, along with the Data folder if needed, and the
                // length check below then writes the header into it.
                if (!File.Exists(_messageFileName))
                {
                    if (!Directory.Exists(FolderPath))
                    {
                        Directory.CreateDirectory(FolderPath);
                    }
                    using (FileStream Fs = new FileStream(_messageFileName, FileMode.Create))
                    {
                        Fs.Close();
                    }
                }
                // The header goes into each dated file while it is still empty.
                if (new FileInfo(_messageFileName).Length == 0)
                {
                    using (StreamWriter sw = new StreamWriter(_messageFileName, true, System.Text.Encoding.Default))
                    {
                        sw.WriteLine("Index,Date Time,Message Type,Sender ID,Receive ID,Content,Result");
                        sw.Close();
                    }
                }

                // Content that contains a carriage return goes through ParseContent, which writes
                // the line breaks inside the record as bare LF. Other rows are written with
                // WriteLine, which ends them with the platform newline.
                if (message.Contains('\r'))
                {
                    ParseContent(message, _messageFileName);
                }
                else
                {
                    using (StreamWriter sw = new StreamWriter(_messageFileName, true, System.Text.Encoding.Default))
                    {
                        sw.WriteLine(message);
                        sw.Close();
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.ToString());
            }

        }

        /// <summary>
        /// Save the log 
        /// </summary>
        /// <param name="call"></param>
        private void SaveCallList(CallInfo call)
        {
            try
            {
                // Uses the same create, header-if-empty and append steps as SaveMessageList,
                // writing into the day's call-list file. Each call becomes one line of index,
                // time, type, contact, talk time and status, with no quoting.
                _callLogFileName = CheckFileName("call list");
                if (!File.Exists(_callLogFileName))
                {
                    if (!Directory.Exists(FolderPath))
                    {
                        Directory.CreateDirectory(FolderPath);
                    }
                    using (FileStream Fs = new FileStream(_callLogFileName, FileMode.Create))
                    {
                        Fs.Close();
                    }
                }
                if (new FileInfo(_callLogFileName).Length == 0)
                {
                    using (StreamWriter sw = new StreamWriter(_callLogFileName, true, System.Text.Encoding.Default))
                    {
                        sw.WriteLine("Index,Date Time,Call Type,Contact,Talk time,Status");
                        sw.Close();
                    }
                }
                using (StreamWriter sw = new StreamWriter(_callLogFileName, true, System.Text.Encoding.Default))
                {
                    sw.WriteLine(call.Index + "," + call.DateTimeString + "," + call.CallType + "," + call.Contact + "," + call.TalkTime + "," + call.Status);
                    sw.Close();
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.ToString());
            }
        }
        /// <summary>
        /// The name is the Data-folder prefix _workFileName (which ends in TMS and a space), then
        /// the type, a space, and the year, month and day without zero padding (month 5 and day 7
        /// give -5-7), then .csv.
        /// </summary>
        private string CheckFileName(string type)
        {
            return _workFileName + type + " " + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".csv";

        }
        /// <summary>
        /// Appends the content as raw bytes in the default encoding instead of through WriteLine,
        /// which lets it choose the line endings written.
        /// </summary>
        private void ParseContent(string content, string _fileName)
        {
            try
            {
                using (FileStream Fs = File.Open(_fileName, FileMode.Append))
                {
                    // Trace for the text a, CRLF, b: replacing CRLF with CR gives a CR b,
                    // appending LF gives a CR b LF, and turning every byte 13 into 10 gives a LF b
                    // LF. Every break inside the content, whether CRLF or a lone CR, becomes a
                    // single LF, and the record ends with LF.
                    content = content.Replace("\r\n", "\r");
                    content = content + "\n";
                    byte[] fsBytes = System.Text.Encoding.Default.GetBytes(content);
                    for (int i = 0; i < fsBytes.Length; i++)
                    {
                        if (fsBytes[i] == 13)
                        {
                            fsBytes[i] = 10;
                        }
                    }
                    Fs.Write(fsBytes, 0, fsBytes.Length);//CSV  \n  TEXT \r\n
                    Fs.Close();
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex);
            }
        }


        private void BorderMaxSize_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Toggles between filling the work area and a bounded size. Restoring caps the height
            // at 800 and the width at 860 and centres the window: on a 1920 by 1040 work area it
            // becomes 860 by 800 at left 530 and top 120, while on a smaller area it takes the
            // full area at 0, 0.
            if (_isMaxSize)
            {
                _isMaxSize = false;
                // The size-border icon shrinks to 12 while the window fills the work area and
                // grows back to 14 when it is restored.
                RecMaxSize.Height = 12;
                RecMaxSize.Width = 12;
                this.Width = rc.Width;
                this.Height = rc.Height;
                this.Left = 0;
                this.Top = 0;
            }
            else
            {
                _isMaxSize = true;
                RecMaxSize.Height = 14;
                RecMaxSize.Width = 14;
                if (rc.Height > 800)
                {
                    this.Height = 800;
                }else
                {
                    this.Height = rc.Height;
                }
                if (rc.Width > 860)
                {
                    this.Width = 860;
                }else
                {
                    this.Width = rc.Width;
                }
                this.Left = (rc.Width - this.Width) / 2;
                this.Top = (rc.Height - this.Height) / 2;
            }
        }
        /// <summary>
        /// Time of call
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _talkTimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs once a second on a thread-pool thread. The elapsed time since _startTalkTime is
            // computed here, and only the label update goes through the dispatcher.
            _endTalkTime = DateTime.Now;
            TimeSpan ts = _endTalkTime - _startTalkTime;
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                // TimeSpan.ToString gives hh:mm:ss plus a fraction when there is one, for example
                // 00:01:05.3000000, and the first eight characters keep 00:01:05. This label text
                // is what the call handlers store as the call's talk time at CALL_END.
                labelTalkTime.Content = ts.ToString().Substring(0, 8);
            }));
        }
        //Change the call status image
        private void ChangeCallImageStatu(string path)
        {
            // Loads the bitmap from the relative path into the status image. Because it touches
            // imageCallStatu directly, it must run on the UI thread, as its callers here do.
            _uri = new Uri(path, UriKind.Relative);
            _bitmap = new BitmapImage(_uri);
            imageCallStatu.Source = _bitmap;
        }

        /// <summary>
        /// Change Message Type
        /// </summary>
        /// <param name="opcode"></param>
        /// <returns></returns>
        private MessageType ChangeMessageType(DorraRo.OptionCode opcode)
        {
            // Maps the opcodes that EventHandler_TMS forwards to ReceiveMessageHandler: the four
            // private forms to Private_Message and the four group forms to Group_Message. Anything
            // else gives Unknown, which ReceiveMessageHandler resolves against group aliases.
            switch (opcode)
            {
                case DorraRo.OptionCode.TMP_PRIVATE_NEED_ACK_REQUEST:
                case DorraRo.OptionCode.TMS_LARGE_MSG_REQUEST:
                case DorraRo.OptionCode.TMS_MSG_RECVED:
                case DorraRo.OptionCode.TMS_MSG_FULL_RECVED:
                    {
                        return MessageType.Private_Message;
                    }

                case DorraRo.OptionCode.TMP_GROUP_REQUEST:
                case DorraRo.OptionCode.TMS_GRP_LARGE_MSG_REQUEST:
                case DorraRo.OptionCode.TMS_GRP_MSG_RECVED:
                case DorraRo.OptionCode.TMS_GRP_MSG_FULL_RECVED:
                    {
                        return MessageType.Group_Message;
                    }
                default:
                    {
                        return MessageType.Unknown;
                    }
            }
        }

        private void DataGridMessageListScoll(int index)
        {
            // -1 arrives as Count - 1 on an empty list, or after the only row has been deleted. It
            // is ignored, because selecting or scrolling to it has no row to use.
            if (index == -1)
            {
                return;
            }
            dataGridMessageList.SelectedIndex = index;
            dataGridMessageList.ScrollIntoView(_messageList[index]);
        }
        private void DataGridCallLogScoll(int index)
        {
            // Same guard as for the message list: an empty call log passes -1 and nothing is
            // selected.
            if (index == -1)
            {
                return;
            }
            dataGridCallLog.SelectedIndex = index;
            dataGridCallLog.ScrollIntoView(_callInfoList[index]);
        }


        private string numberToIp(uint intIp)
        {
            // BitConverter returns the bytes in machine order, least significant first on
            // little-endian machines. Printing index 3 first therefore writes the most significant
            // byte first, so 0x01020304 prints its parts as 1, 2, 3, 4 in that order.
            byte[] byteArray = BitConverter.GetBytes(intIp);

            return String.Format("{0}.{1}.{2}.{3}", byteArray[3], byteArray[2], byteArray[1], byteArray[0]);
        }

        /// <summary>
        /// Message character count
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxTMS_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Shows the text length in UTF-16 characters; the length is not limited here.
                labelCharacterCount.Content = textBoxTMSContent.Text.Length.ToString();
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Drag the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window while the left button is held, which this event guarantees
            // when it fires.
            this.DragMove();
        }
        private void TBlockTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops it from bubbling on to parent handlers once the drag
            // ends.
            this.DragMove();
            e.Handled = true;
        }


        /// <summary>
        /// Open the contact configuration window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSettingContact_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The contact window is modal. Once it closes, the combo boxes re-read their
                // lists, which is needed because the bound List<string> objects send no change
                // notifications.
                ConfigureContactWindow wndw = new ConfigureContactWindow();
                wndw.Closed += new EventHandler(AddRadioGroupID_Closed);
                wndw.ShowDialog();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Runs after the contact window closes and makes both alias combo boxes rebuild their
        /// items from the shared static alias lists.
        /// </summary>
        private void AddRadioGroupID_Closed(object sender, EventArgs args)
        {
            //The refresh list
            comboBoxRadioIDTMS.Items.Refresh();
            comboBoxGroupIDTMS.Items.Refresh();
        }
        /// <summary>
        /// ComBoBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxSlotID_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Chooses which channel commands go to by setting _dispatchStationID; nothing
                // happens until a channel exists.
                if (_channelList.Count == 0)
                {
                    return;
                }
                // Only an IP first channel shows the slot selector. A null sender, as passed by
                // EventHandler_SYS, rebuilds its list with Slot 1 for one channel or Slot 1 and
                // Slot 2 for more, and selects the first entry.
                if (_channelList[0].channelType == ChannelChangedReport.ChannelType.IP)
                {
                    this.textBlockSlotID.Visibility = Visibility.Visible;
                    this.comboBoxSlotID.Visibility = Visibility.Visible;

                    if (sender == null)
                    {
                        ObservableCollection<string> slotIdList = new ObservableCollection<string>();
                        this.comboBoxSlotID.ItemsSource = slotIdList;
                        slotIdList.Clear();
                        if (_channelList.Count == 1)
                        {
                            slotIdList.Add("Slot 1");
                        }
                        else
                        {
                            slotIdList.Add("Slot 1");
                            slotIdList.Add("Slot 2");
                        }
                        this.comboBoxSlotID.SelectedIndex = 0;
                    }
                    // The selected index maps to a slot through SelectChannel. Index 1 with a
                    // channel in slot 2 targets that channel; with no slot-2 channel, the first
                    // channel is used.
                    Channel ch = SelectChannel(this.comboBoxSlotID.SelectedIndex);
                    _dispatchStationID = ch.channelID;
                    tBDispatchID.ToolTip = "Channel IP:" + numberToIp(ch.ip) + "\nChannel Type: " + ch.channelType;
                }
                else
                {
                    // For any other first-channel type, the first channel is the target and the
                    // slot selector is hidden.
                    this.textBlockSlotID.Visibility = Visibility.Hidden;
                    this.comboBoxSlotID.Visibility = Visibility.Hidden;
                    this._dispatchStationID = this._channelList[0].channelID;
                    tBDispatchID.ToolTip = "Channel IP:" + numberToIp(_channelList[0].ip)+"\nChannel Type: "+_channelList[0].channelType;
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Distinguish channels
        /// </summary>
        /// <param name="selectIndex"></param>
        /// <returns></returns>
        private Channel SelectChannel(int selectIndex)
        {
            // Index 0 looks for the channel in slot 1, and any other index looks for slot 2,
            // comparing the slot number's text with 1 or 2. With no match, including a channel in
            // slot 0, it falls back to the first channel; an empty list throws.
            if (selectIndex == 0)
            {
                foreach (Channel channel in _channelList)
                {
                    if (channel.soltID.ToString() == "1")
                    {
                        return channel;
                    }
                }
            }
            else
            {
                foreach (Channel channel in _channelList)
                {
                    if (channel.soltID.ToString() == "2")
                    {
                        return channel;
                    }
                }
            }

            return _channelList[0];
        }

        private void TBlockMinSize_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void TBlockClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void textBlockRadioAlias_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Hovering over the alias label shows the selected alias's radio ID as a tooltip
                // and copies the ID to _recipientPrivateID. Text that is not a known alias leaves
                // both as they were.
                if (PrivateContactNameList.ContainsKey(comboBoxRadioIDTMS.Text))
                {
                    this.textBlockRadioAlias.ToolTip = "Radio ID:   " + PrivateContactNameList[comboBoxRadioIDTMS.Text];
                    _recipientPrivateID = (uint)PrivateContactNameList[comboBoxRadioIDTMS.Text];
                }
            }
            catch (Exception)
            {

            }
        }

        private void textBlockGroupAlias_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Same as the radio alias label, for the selected group alias and
                // _recipientGroupID.
                if (GroupContactNameList.ContainsKey(comboBoxGroupIDTMS.Text))
                {
                    this.textBlockGroupAlias.ToolTip = "Group ID:   " + GroupContactNameList[comboBoxGroupIDTMS.Text];
                    _recipientGroupID = (uint)GroupContactNameList[comboBoxGroupIDTMS.Text];
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Delete the TMS message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteMessage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Works on the tab that is shown: index 0 is the message list, and any other index
                // is the call log. Only the in-memory rows are removed; rows already written to
                // the CSV files stay.
                if (this.tabControl1.SelectedIndex == 0)
                {
                    if (this._messageList.Count == 0 || this.dataGridMessageList.SelectedItem == null)
                    {
                        return;
                    }
                    MessageInfo meg = this.dataGridMessageList.SelectedItem as MessageInfo;
                    int tempIndex = this.dataGridMessageList.SelectedIndex;
                    // After the removal the same index is selected again, which now holds the next
                    // row; if the last row was removed, the row before it is selected. With three
                    // rows, deleting index 2 leaves two and selects index 1. Deleting the only row
                    // gives -1, which the scroll helper ignores.
                    if (_messageList.Contains(meg))
                    {
                        _messageList.Remove(meg);
                        if (tempIndex == _messageList.Count)
                        {
                            DataGridMessageListScoll(tempIndex = tempIndex - 1);
                        }
                        else
                        {
                            DataGridMessageListScoll(tempIndex);
                        }
                    }
                    // A queued message is also removed from the timer list, so it is never sent.
                    if (_timerMessageList.Contains(meg))
                    {
                        _timerMessageList.Remove(meg);
                        if (tempIndex == _messageList.Count)
                        {
                            DataGridMessageListScoll(tempIndex = tempIndex - 1);
                        }
                        else
                        {
                            DataGridMessageListScoll(tempIndex);
                        }
                    }
                }
                else
                {
                    if (this._callInfoList.Count == 0 || this.dataGridCallLog.SelectedItem == null)
                    {
                        return;
                    }
                    CallInfo call = this.dataGridCallLog.SelectedItem as CallInfo;
                    int tempIndex = this.dataGridCallLog.SelectedIndex;
                    if (_callInfoList.Contains(call))
                    {
                        _callInfoList.Remove(call);
                        if (tempIndex == _callInfoList.Count)
                        {
                            DataGridCallLogScoll(tempIndex = tempIndex - 1);
                        }
                        else
                        { DataGridCallLogScoll(tempIndex); }
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void btnClearMessage_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the message tab also empties the send queue and restarts message numbering,
            // so the next row is 1. Clearing the call log restarts call numbering in the same way.
            // The CSV files are left as they are.
            if (this.tabControl1.SelectedIndex == 0)
            {
                this._messageList.Clear();
                this._index_num = 0;
                this._timerMessageList.Clear();
            }
            else
            {
                this._callInfoList.Clear();
                _callIndex = 0;
            }
        }

        private void textBoxHour_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Passes the hour range 0 to 23 to UtilTools.RangeTextBoxInput; the minute box below
            // gets 0 to 59.
            UtilTools.RangeTextBoxInput(sender as TextBox, 0, 23);
        }

        private void textBoxMinute_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilTools.RangeTextBoxInput(sender as TextBox, 0, 59);
        }
        /// <summary>
        /// Call and Hang a call operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPTTCall_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // Three cases: during hang time the click presses PTT to talk back, with no call
                // it starts one, and during a call it releases PTT.
                if (_hangTime)//Call back the other side
                {
                    _hangTime = false;

                    Console.WriteLine(DateTime.Now.ToString() + "    回呼对方");
                    if (_connectionType == ConnectionType.UART_TO_IP)
                    {
                        PTTOperation(DorraRo.Buttons.PTT2, DorraRo.ButtonOperation.PRESE);
                    }
                    else
                    {
                        PTTOperation(DorraRo.Buttons.PTT, DorraRo.ButtonOperation.PRESE);
                    }
                }
                else
                {
                    if (textBoxDispatchID.Text == "")
                    {
                        MessageBox.Show("Please connect Dispatch station!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    if (tabControl1.SelectedIndex == 0)
                    {
                        tabControl1.SelectedIndex = 1;
                    }
                    // The target kind comes from the checked radio button. An all call uses index
                    // 0, so it always passes the check, while an empty private or group selection
                    // (-1) ends the click silently.
                    if (!_isCalling)
                    {
                        int selectIndex = -1;
                        CallType callType;
                        if (RadioBtnAllCall.IsChecked == true)
                        {
                            selectIndex = 0;
                            callType = CallType.ALL;
                        }
                        else if (RadioBtnPrivateMsg.IsChecked == true)
                        {
                            selectIndex = comboBoxRadioIDTMS.SelectedIndex;
                            callType = CallType.PRIVATE;
                        }
                        else
                        {
                            selectIndex = comboBoxGroupIDTMS.SelectedIndex;
                            callType = CallType.GROUP;
                        }
                        if (-1 == selectIndex)
                        {
                            return;
                        }
                        //Non uart_to_ip mode
                        if (_channelList[0].channelType == ChannelChangedReport.ChannelType.IP)
                        {
                            if (_channelList[0].soltID == 0)
                            {
                                //Send the PTT message to the slot 1 only
                                PTTOperation(DorraRo.Buttons.PTT, DorraRo.ButtonOperation.PRESE);
                                return;
                            }
                        }

                        this.labelGroupCall.Content = "";
                        //Send the call request
                        CallRequest callRequest = new CallRequest();
                        callRequest._callType = callType;
                        if (callRequest._callType == CallType.PRIVATE)
                        {
                            if (PrivateContactNameList.ContainsKey(comboBoxRadioIDTMS.Text))
                            {
                                callRequest._targetID = (uint)PrivateContactNameList[comboBoxRadioIDTMS.Text];
                            }
                        }
                        else if (callRequest._callType == CallType.GROUP)
                        {
                            if (GroupContactNameList.ContainsKey(comboBoxGroupIDTMS.Text))
                            {
                                callRequest._targetID = (uint)GroupContactNameList[comboBoxGroupIDTMS.Text];
                            }
                        }
                        else
                        {
                            callRequest._targetID = 0xFFFFFF;
                        }
                        int requestID = _rentanix.GetService(DorraRo.ServiceType.RCP).SendCommand(callRequest, DorraRo.OptionCode.RCP_CALL_REQUEST, _dispatchStationID);

                        Console.WriteLine(DateTime.Now.ToString() + "    RCP_CALL_REQUEST  requestID:  " + requestID);
                    }//Release PTT
                    else
                    {
                        // Releasing on a UART_TO_IP link first stops channel audio for every
                        // channel and only then releases PTT2.
                        if (_connectionType == ConnectionType.UART_TO_IP)
                        {
                            PlaySound(false);
                            Thread.Sleep(TimeSpan.FromMilliseconds(20));//Play the sound to stop; wait 20MS so that the device will not be abnormal mike  
                            PTTOperation(DorraRo.Buttons.PTT2, DorraRo.ButtonOperation.RELEASE);
                        }
                        else
                        {
                            PTTOperation(DorraRo.Buttons.PTT, DorraRo.ButtonOperation.RELEASE);
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// PTTOperation button operation
        /// </summary>
        /// <param name="buttons"></param>
        /// <param name="operation"></param>
        private void PTTOperation(DorraRo.Buttons buttons, DorraRo.ButtonOperation operation)
        {
            // Sends one press or release of the given button through RCP to the current
            // _dispatchStationID. The request ID is only logged, so a send that fails shows no
            // message here, and any exception propagates to the caller.
            ButtonKeyboardOperationRequest button = new ButtonKeyboardOperationRequest();
            button._button = buttons;
            button._operation = operation;

            int requestID = this._rentanix.GetService(DorraRo.ServiceType.RCP).SendCommand(button, DorraRo.OptionCode.RCP_BUTTON_OPERATION_REQUEST, _dispatchStationID);
            Console.WriteLine(DateTime.Now.ToString() + "    RCP_BUTTON_OPERATION_REQUEST:  " + operation.ToString() + "    requestID:  " + requestID);

        }


        /// <summary>
        /// Same as the mouse-button overload above, for a routed click.
        /// </summary>
        private void btnSettingContact_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ConfigureContactWindow wndw = new ConfigureContactWindow();
                wndw.Closed += new EventHandler(AddRadioGroupID_Closed);
                wndw.ShowDialog();
            }
            catch (Exception)
            {

            }
        }

        private void RadioBtnContact_Checked(object sender, RoutedEventArgs e)
        {
            // Ignored while an immediate private send waits for its ACK, so the Send state set by
            // btnSendTMS_Click is kept.
            if (_isMessaging)
            {
                return;
            }
            RadioButton rdoButton = sender as RadioButton;
            switch (rdoButton.Name)
            {
                case "RadioBtnPrivateMsg"://Private
                    {
                        // btnSendTMS is null if this handler runs before the button has been
                        // created, which is why the private and group cases check it.
                        if (this.btnSendTMS != null)
                        {
                            // During a call, Send is enabled only in scheduled mode, because
                            // queuing a message does not transmit it now. With no call, Send is
                            // enabled and the idle image for the chosen kind is shown.
                            if (_isCalling)
                            {
                                if (!_isStartTimerMessing)
                                {
                                    this.btnSendTMS.IsEnabled = false;
                                }
                                else
                                {
                                    this.btnSendTMS.IsEnabled = true;
                                }
                            }
                            else
                            {
                                this.btnSendTMS.IsEnabled = true;
                                ChangeCallImageStatu(IMAGE_INDIVIDUAL_END);
                            }
                        }
                    }
                    break;
                case "RadioBtnGroupMsg":	//Group
                    {
                        if (this.btnSendTMS != null)
                        {
                            if (_isCalling)
                            {
                                if (!_isStartTimerMessing)
                                {
                                    this.btnSendTMS.IsEnabled = false;
                                }
                                else
                                {
                                    this.btnSendTMS.IsEnabled = true;
                                }
                            }
                            else
                            {
                                this.btnSendTMS.IsEnabled = true;
                                ChangeCallImageStatu(IMAGE_GROUP_END);
                            }
                        }
                    }
                    break;
                case "RadioBtnAllCall":	//AllCall
                    {
                        // All Call disables Send in every mode. The idle all-call image is shown
                        // only when no call is running.
                        this.btnSendTMS.IsEnabled = false;
                        if (!_isCalling)
                        {
                            ChangeCallImageStatu(IMAGE_ALL_END);
                        }
                    }

                    break;
            }
        }

        #endregion


        #region 用户界面
        private void ConfigPCMU()
        {
            // Requests RTP_PCMU as the RTP type from the RCP service for the current station, and
            // only logs the request ID. EventHandler_SYS calls this after the slot handler has set
            // _dispatchStationID and before the routing requests.
            ConfigRTPTypeRequest rtpTypeRequest = new ConfigRTPTypeRequest();
            rtpTypeRequest._configtype = ConfigRTPTypeEnum.RTP_PCMU;

            int requestID = this._rentanix.GetService(DorraRo.ServiceType.RCP).SendCommand(rtpTypeRequest, DorraRo.OptionCode.RCP_CONFIG_RTPTYPE_REQUEST, _dispatchStationID);
            Console.WriteLine(DateTime.Now.ToString() + "    ConfigPCMU:  " + requestID);

        }

        private void InitUartToIPChannel(int selectsourceindex)
        {
            // Maps an index to a PCM direction and route. Indexes 0 to 2 keep SINK_TO_SOURCE with
            // ROUTE_PC_AXD, ROUTE_PC_UART or ROUTE_PC; 3 and 4 use SOURCE_TO_SINK; 5 and 6 use
            // MIX_CENTER; 7 is SINK_TO_SOURCE with ROUTE_PC. Any other index keeps the defaults
            // set first, which match index 0. EventHandler_SYS uses 0 and 3, and EventHandler_RCP
            // counts the ACK of each.
            DigitalVoiceRoutingSwitchRequest msg = new DigitalVoiceRoutingSwitchRequest();
            msg._direction = PCM_Direction.SINK_TO_SOURCE;
            msg._route = OB_ROUTE.ROUTE_PC_AXD;
            switch (selectsourceindex)
            {
                case 0:
                    msg._route = OB_ROUTE.ROUTE_PC_AXD;
                    break;
                case 1:
                    msg._route = OB_ROUTE.ROUTE_PC_UART;
                    break;
                case 2:
                    msg._route = OB_ROUTE.ROUTE_PC;
                    break;
                case 3:
                    msg._direction = PCM_Direction.SOURCE_TO_SINK;
                    msg._route = OB_ROUTE.ROUTE_PC_AXD;
                    break;
                case 4:
                    msg._direction = PCM_Direction.SOURCE_TO_SINK;
                    msg._route = OB_ROUTE.ROUTE_PC_UART;
                    break;
                case 5:
                    msg._direction = PCM_Direction.MIX_CENTER;
                    msg._route = OB_ROUTE.ROUTE_PC_AXD;
                    break;
                case 6:
                    msg._direction = PCM_Direction.MIX_CENTER;
                    msg._route = OB_ROUTE.ROUTE_PC_UART;
                    break;
                case 7:
                    msg._direction = PCM_Direction.SINK_TO_SOURCE;
                    msg._route = OB_ROUTE.ROUTE_PC;
                    break;
            }
            int requestID = this._rentanix.GetService(DorraRo.ServiceType.RCP).SendCommand(msg, DorraRo.OptionCode.RCP_DigitalVoiceRoutingSwitchRequest, _dispatchStationID);

            Console.WriteLine(DateTime.Now.ToString() + "    InitUartToIPChannel() requestID:  " + requestID);
        }

        /// <summary>
        /// Start or stop playing the channel sound
        /// </summary>
        /// <param name="isStart"></param>
        private void PlaySound(bool isStart)
        {
            // Starts or stops playback on every channel: start passes 0 for the last two arguments
            // of PlayChannelSound, and stop passes 0xFFFFFFFF for both. The call handlers start it
            // on UART_TO_IP voice reports, and btnPTTCall_Click stops it before releasing PTT2.
            for (int i = 0; i < _channelList.Count; i++)
            {
                uint channelID = _channelList[i].channelID;
                Channel channel = _channelList[i];
                channel.isPlaySound = isStart;

                if(isStart == true)
                {
                    _rentanix.GetSoundController().PlayChannelSound(channelID, 0, 0);
                }
                else
                {
                    _rentanix.GetSoundController().PlayChannelSound(channelID, 0xFFFFFFFF, 0xFFFFFFFF);
                }
            }
            // The RTP receive callback is registered again on every start or stop, each time with
            // a new delegate for rtpCallback.
            ADKRTPDataReceived rtpCB = new ADKRTPDataReceived(rtpCallback);
            _rentanix.GetSoundController().SetRTPDataReceiveCallBackFun(rtpCB);
            Console.WriteLine(DateTime.Now.ToString() + "    PlaySound(bool isStart):  " + isStart);

        }
        /// <summary>
        /// Receives RTP buffers with their channel ID from the sound controller once PlaySound has
        /// registered it.
        /// </summary>
        public void rtpCallback(byte[] buffer, uint channelID)
        {

        }

        #endregion
    }
}
