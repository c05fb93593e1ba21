/*
 * Models one I/O channel as a bindable object for a list view: its name and alias, command action,
 * active and inactive labels, alarm type and e-mail alarm setting. Three setters derive display
 * state from their value. The alias sets item visibility, the action sets command-button
 * visibility, and the alarm flag sets IsActive and the row background. Every change raises
 * PropertyChanged with the property name. The constructor runs the deriving setters once, so a new
 * channel starts with consistent display values.
 */
using System;
using System.IO;
using System.Windows;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Telemetry.src
{
    //VIO对象类
    [Serializable]
    public class VIOInfo:INotifyPropertyChanged
    {
        /// <summary>
        /// Not serialized, so DeepClone returns a copy with no listeners.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public VIOInfo(VIOName vioName)
        {
            // The name must be stored before HasAlarm is set below, because HasAlarm picks the
            // background from it; writing the field directly raises no event.
            this.vioName = vioName;
            // The default alias is the name's text form, so unless that text is empty the item
            // starts Visible.
            this.VIOAlias = vioName.ToString();
            // Starting with None hides the command button.
            this.Action=VIOAction.None;
            // Sets IsActive to false and chooses this channel's resting background.
            this.HasAlarm = false;
        }
        public Object Clone()
        {
            // Copies all fields, including the event's handler list, so the copy notifies the same
            // subscribers.
            return MemberwiseClone();
        }

        public VIOInfo DeepClone()
        {
            using (Stream objectStream = new MemoryStream())
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, this);
                // Rewinds the stream; after Serialize the position is at its end and Deserialize
                // would read nothing.
                objectStream.Seek(0, SeekOrigin.Begin);
                return formatter.Deserialize(objectStream) as VIOInfo;
            }
        }
        public VIOInfo ShallowClone()
        {
            return Clone() as VIOInfo;
        }
		//关联private成员变量与public属性成员
        private VIOName vioName;
        private String vioAlias;
        private VIOAction action;
        private String actionName;
        private String activeAlias;//激活 
        private String inactiveAlias;//未激活
        private String showActiveOrInactiveAlias;//显示激活或者未激活的别名
        private VIOAlarmType alarmType;//报警类型
        private EmailAlarmStatus enableEmailAlarm;
        private bool hasAlarm;
        private bool isActive;
        private Visibility isListBoxItemVisiable;
        private Visibility isBtnCommandVisiable;
        private ListBoxItemBackgroundEum listBoxItemBackground;
        public VIOName VIOName
        {
            // Changing the name does not recompute ListBoxItemBackground; that happens only when
            // HasAlarm is next set.
            set { vioName = value; OnPropertyChanged("VIOName"); }
            get { return this.vioName; }
        }
        public String VIOAlias
        {
            set
            {
                vioAlias = value;
                // Only the exact empty string hides the item; null is not equal to "" and leaves
                // it Visible.
                if (vioAlias=="")
                {
                    this.IsListBoxItemVisiable = Visibility.Hidden;
                }
                else
                {
                    this.IsListBoxItemVisiable = Visibility.Visible;
                }
                OnPropertyChanged("VIOAlias");
            }
            get { return this.vioAlias; }
        }
        public VIOAction Action
        {
            set 
                { 
                        action = value;
                        // Any action other than None shows the command button.
                        if (action == VIOAction.None)
                        {
                            this.IsBtnCommandVisiable = Visibility.Hidden;
                        }
                        else
                        {
                            this.IsBtnCommandVisiable = Visibility.Visible;
                        }
                    OnPropertyChanged("Action"); 
                
                }
            get { return this.action; }
        }
        public String ActionName
        {
            set { actionName = value; OnPropertyChanged("ActionName"); }
            get { return this.actionName; }
        }
        public String ActiveAlias
        {
            set { activeAlias = value; OnPropertyChanged("ActiveAlias"); }
            get { return this.activeAlias; }
        }
        public String InactiveAlias
        {
            set { inactiveAlias = value; OnPropertyChanged("InactiveAlias"); }
            get { return this.inactiveAlias; }
        }
        public String ShowActiveOrInactiveAlias
        {
            // Nothing in this class derives this label from IsActive or the two aliases; callers
            // set it.
            set { showActiveOrInactiveAlias = value; OnPropertyChanged("ShowActiveOrInactiveAlias"); }
            get { return this.showActiveOrInactiveAlias; }
        }
        public VIOAlarmType AlarmType
        {
            set { alarmType = value; OnPropertyChanged("AlarmType"); }
            get { return this.alarmType; }
        }
        public EmailAlarmStatus EnableEmailAlarm
        {
            set { enableEmailAlarm = value; OnPropertyChanged("EnableEmailAlarm"); }
            get { return this.enableEmailAlarm; }
        }
        public bool HasAlarm
        {
            set
            {
                hasAlarm = value;
                // IsActive always mirrors the alarm flag, and its change event fires before
                // HasAlarm's own.
                this.IsActive = value;
                // A raised alarm overrides the alternating pattern with the alarm background.
                if (hasAlarm)
                {
                    this.ListBoxItemBackground = ListBoxItemBackgroundEum.ListBoxItemAlarmBackground;
                }
                else
                {
                    // IO1, IO3 and IO5 get the has-background value and every other name the
                    // normal one; for example IO2 clearing its alarm gets
                    // ListBoxItemNormalBackground, while IO3 gets ListBoxItemHasBackground.
                    if (this.VIOName == VIOName.IO1 || this.VIOName == VIOName.IO3 || this.VIOName == VIOName.IO5)
                    {
                        this.ListBoxItemBackground = ListBoxItemBackgroundEum.ListBoxItemHasBackground;
                    }
                    else
                    {
                        this.ListBoxItemBackground = ListBoxItemBackgroundEum.ListBoxItemNormalBackground;
                    }
                }
                OnPropertyChanged("HasAlarm");
            }
            get { return this.hasAlarm; }
        }
        public bool IsActive
        {
            set { isActive = value; OnPropertyChanged("IsActive"); }
            get { return this.isActive; }
        }
        public Visibility IsBtnCommandVisiable
        {
            set { isBtnCommandVisiable = value; OnPropertyChanged("IsBtnCommandVisiable"); }
            get { return this.isBtnCommandVisiable; }
        }
        public Visibility IsListBoxItemVisiable
        {
            set { isListBoxItemVisiable = value; OnPropertyChanged("IsListBoxItemVisiable"); }
            get { return this.isListBoxItemVisiable; }
        }
        public ListBoxItemBackgroundEum ListBoxItemBackground
        {
            set { listBoxItemBackground = value; OnPropertyChanged("ListBoxItemBackground"); }
            get { return this.listBoxItemBackground; }
        }
        private void OnPropertyChanged(String info)
        {
            // The event field is null when no handler is attached, as in a deserialized copy, so
            // nothing is raised then.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
