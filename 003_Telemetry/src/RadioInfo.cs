/*
 * Holds the bindable state of one radio target: its type, id and alias, and its added, selected
 * and new-message flags. It also keeps its VIOInfo channels, a list of RadioControlLog messages
 * and the current RadioControlLog. The constructor seeds the channels from the radio type. Each
 * setter raises PropertyChanged with its own name so bound views refresh. DeepClone returns a copy
 * with its own collections and ShallowClone one that shares them.
 */
using System;
using System.IO;
using System.Windows;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace Telemetry.src
{
    [Serializable]
    public class RadioInfo:INotifyPropertyChanged,ICloneable
    {
        /// <summary>
        /// Kept out of serialization, so a DeepClone copy starts with no subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public Object Clone()
        {
            // MemberwiseClone copies field references, so the copy shares this instance's channel
            // and message collections and its event handlers.
            return MemberwiseClone();
        }
        /// <summary>
        /// Writes the whole object graph to memory and reads it back, producing new collections and
        /// items; every object reachable through serialized fields must be serializable or
        /// Serialize throws.
        /// </summary>
        public RadioInfo DeepClone()
        {
            using (Stream objectStream = new MemoryStream())
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, this);
                // Serialize leaves the position at the end of the stream; without rewinding,
                // Deserialize would find no data to read.
                objectStream.Seek(0, SeekOrigin.Begin);
                return formatter.Deserialize(objectStream) as RadioInfo;
            }
        }
        public RadioInfo ShallowClone()
        {
            return Clone() as RadioInfo;
        }
        private RadioTypeEnum radioType;
        private String targetId;
        private String targetAlias;
        private bool isAdded;
        private bool isRadioSelected;
        private bool isHasNewMessage;
        private ObservableCollection<VIOInfo> radioInfoCollection = new ObservableCollection<VIOInfo>();
        private ObservableCollection<RadioControlLog> messageList=new ObservableCollection<RadioControlLog>();
        private RadioControlLog radioControl;
		//构造函数
        public RadioInfo(RadioTypeEnum radioType) 
        {
            // The alias starts empty while TargetId stays null until a caller sets it.
            this.TargetAlias = "";
            // MobileRadio gets six channels, IO1 to IO6; any other value is stored as Radio with
            // the single channel IO1.
            if (radioType==RadioTypeEnum.MobileRadio)
            {
                this.RadioType = RadioTypeEnum.MobileRadio;
                this.radioInfoCollection.Add(new VIOInfo(VIOName.IO1));
                this.radioInfoCollection.Add(new VIOInfo(VIOName.IO2));
                this.radioInfoCollection.Add(new VIOInfo(VIOName.IO3));
                this.radioInfoCollection.Add(new VIOInfo(VIOName.IO4));
                this.radioInfoCollection.Add(new VIOInfo(VIOName.IO5));
                this.radioInfoCollection.Add(new VIOInfo(VIOName.IO6));
            }
            else
            {
                RadioType = RadioTypeEnum.Radio;
                this.radioInfoCollection.Add(new VIOInfo(VIOName.IO1));
            }
        }
        //添加对象新值关联属性
        public ObservableCollection<VIOInfo> RadioInfoCollection
        {
            // Replacing the collection raises a change for this property; adding or removing items
            // is reported by the ObservableCollection itself.
            set { radioInfoCollection = value; OnPropertyChanged("RadioInfoCollection"); }
            get { return this.radioInfoCollection; }
        }
        public RadioTypeEnum RadioType
        {
            set { radioType = value; OnPropertyChanged("RadioType"); }
            get { return this.radioType; }
        }
        public String TargetId
        {
            set { targetId = value; OnPropertyChanged("TargetId"); }
            get { return this.targetId; }
        }
        public String TargetAlias
        {
            set { targetAlias = value; OnPropertyChanged("TargetAlias"); }
            get { return this.targetAlias; }
        }
        public bool IsAdded
        {
            set { isAdded = value; OnPropertyChanged("IsAdded"); }
            get { return this.isAdded; }
        }
        public bool IsRadioSelected
        {
            set { isRadioSelected = value; OnPropertyChanged("IsRadioSelected"); }
            get { return this.isRadioSelected; }
        }
        public bool IsHasNewMessage
        {
            set { isHasNewMessage = value; OnPropertyChanged("IsHasNewMessage"); }
            get { return this.isHasNewMessage; }
        }        
        public ObservableCollection<RadioControlLog> MessageList
        {
            set { messageList = value; OnPropertyChanged("MessageList"); }
            get { return this.messageList; }
        }
        public RadioControlLog RadioControl
        {
            set { radioControl = value; OnPropertyChanged("RadioControl"); }
            get { return this.radioControl; }
        }
        private void OnPropertyChanged(String info)
        {
            // With no handler attached the event field is null, as in a freshly deserialized copy,
            // so nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
