using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telemetry.src
{
    /// <summary>
    /// One entry in the radio control log. Each setter raises PropertyChanged with the matching
    /// property name. The resend command and the handlers are not serialized, so an entry saves
    /// only its text, enum and bool fields.
    /// </summary>
    [Serializable]
    public class RadioControlLog : INotifyPropertyChanged
    {
        private ControlEventEnum controlEvent;
        public ControlEventEnum ControlEvent
        {
            get
            {
                return this.controlEvent;
            }
            set
            {
                this.controlEvent = value;
                OnPropertyChanged("ControlEvent");
            }
        }
        /// <summary>
        /// Kept as the given text. This class does no parsing or formatting of the time.
        /// </summary>
        private string dateTimeString;
        public string DateTimeString
        {
            get
            {
                return this.dateTimeString;
            }
            set
            {
                this.dateTimeString = value;
                OnPropertyChanged("DateTimeString");
            }
        }
        private string targetId;
        public string TargetId
        {
            get
            {
                return this.targetId;
            }
            set
            {
                this.targetId = value;
                OnPropertyChanged("TargetId");
            }
        }
        private string targetAlias;
        public string TargetAlias
        {
            get
            {
                return this.targetAlias;
            }
            set
            {
                this.targetAlias = value;
                OnPropertyChanged("TargetAlias");
            }
        }
        private string vioAlias;
        public string VIOAlias
        {
            get
            {
                return this.vioAlias;
            }
            set
            {
                this.vioAlias = value;
                OnPropertyChanged("VIOAlias");
            }
        }
        private string vioAlarm;
        public string VIOAlarm
        {
            get
            {
                return this.vioAlarm;
            }
            set
            {
                this.vioAlarm = value;
                OnPropertyChanged("VIOAlarm");
            }
        }
        private bool controlResultStatus;
        public bool ControlResultStatus
        {
            get { return this.controlResultStatus; }
            set
            {
                this.controlResultStatus = value;
                OnPropertyChanged("ControlResultStatus");
            }
        }
        private bool isResendLabelVisible;
        public bool IsReSendLabelVisible
        {
            get { return this.isResendLabelVisible; }
            set
            {
                this.isResendLabelVisible = value;
                OnPropertyChanged("IsReSendLabelVisible");
            }
        }
        private string message;
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
                OnPropertyChanged("Message");
            }
        }

        private string sendMailorCommandStatus;
        public string SendMailorCommandStatus
        {
            get
            {
                return this.sendMailorCommandStatus;
            }
            set
            {
                this.sendMailorCommandStatus = value;
                OnPropertyChanged("SendMailorCommandStatus");
            }
        }

        /// <summary>
        /// Not serialized, so an entry that has been deserialized has a null ReSendCommandClass.
        /// Callers must check it before use.
        /// </summary>
        [NonSerialized]
        private ReSendCommand reSendCommandClass;
        public ReSendCommand ReSendCommandClass
        { get { return this.reSendCommandClass; }
            set
            {
                this.reSendCommandClass = value;
                OnPropertyChanged("ReSendCommandClass");
            }
        }

        [field: NonSerialized]
        private PropertyChangedEventHandler r;
        /// <summary>
        /// Lock-free add and remove. CompareExchange installs the combined delegate only if the
        /// field is unchanged since it was read, and the loop retries otherwise.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler r2 = this.r;
                PropertyChangedEventHandler t;
                do
                {
                    t = r2;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(t, value);
                    r2 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.r, value2, t);
                }
                while (r2 != t);
            }
            remove
            {
                PropertyChangedEventHandler r2 = this.r;
                PropertyChangedEventHandler t;
                do
                {
                    t = r2;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(t, value);
                    r2 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.r, value2, t);
                }
                while (r2 != t);
            }
        }
        /// <summary>
        /// Public, so code outside the class can raise a change for any name. Does nothing when
        /// there are no subscribers.
        /// </summary>
        public void OnPropertyChanged(string value)
        {
            if (this.r != null)
                this.r(this, new PropertyChangedEventArgs(value));
        }
    }
}
