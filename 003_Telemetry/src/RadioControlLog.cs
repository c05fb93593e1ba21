/*
 * Holds one logged control event: the event kind, its time as text, target and VIO identifiers,
 * the result flag, a message, a status text and a resend command object. Every setter stores its
 * value and raises PropertyChanged with the property's name, so a bound row refreshes when any
 * value changes. The object is serializable except for the resend command and the subscribers,
 * which are null after deserialization. Subscriptions use a lock-free retry loop, and
 * OnPropertyChanged is public so outside code can raise a notification by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telemetry.src
{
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
        /// The time is kept as text. Nothing here parses or orders it, so it is shown in whatever
        /// format the caller wrote.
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
        /// <summary>
        /// The field is spelled Resend while the property and its notification use ReSend. The
        /// raised name must match the property, not the field.
        /// </summary>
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
        /// This attribute applies directly to the field. A deserialized entry has a null
        /// ReSendCommandClass until one is assigned again.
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

        /// <summary>
        /// This field is left out of serialization. After deserialization it is null, so no
        /// notification fires until a listener subscribes.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Combines the list it read with the new handler and swaps it in only if the field
            // still holds that list. Otherwise the loop retries with the list another thread
            // stored.
            add
            {
                PropertyChangedEventHandler current = this.propertyChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, updated, expected);
                }
                while (current != expected);
            }
            // Uses the same retry loop as add. Removing a handler that is not present leaves the
            // list unchanged.
            remove
            {
                PropertyChangedEventHandler current = this.propertyChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, updated, expected);
                }
                while (current != expected);
            }
        }
        /// <summary>
        /// This method is public, so other code can raise a refresh for any property name, for
        /// example after changing state inside ReSendCommandClass. With no subscribers it does
        /// nothing.
        /// </summary>
        public void OnPropertyChanged(string value)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(value));
        }
    }
}
