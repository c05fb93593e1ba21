/*
 * Holds the settings for sending mail, plus a log-file path, as a serializable object that tells
 * its listeners about each change. Every setter stores its value and then raises PropertyChanged
 * with the property's name, so bound views refresh. MailPort also checks its range and keeps
 * MailConfigHasError up to date. Subscribers are kept in a field that is left out of
 * serialization, and they are added or removed without a lock. The three copy methods differ in
 * whether the copy shares subscribers and the address list with the original.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;



namespace Telemetry.src
{
    [Serializable]
    public class MailConfiguration : INotifyPropertyChanged
    {
       
        private bool mailConfigHasError;
        /// <summary>
        /// Setting this raises its own notification, so when MailPort's setter changes it, the view
        /// also learns the error state.
        /// </summary>
        public bool MailConfigHasError { get { return mailConfigHasError; }
            set
            {
                mailConfigHasError = value;
                OnPropertyChanged("MailConfigHasError");
            }
        }
  
        private string saveLogFilePath;
        public string SaveLogFilePath
        {
            get { return this.saveLogFilePath; }
            set
            {
                this.saveLogFilePath = value;
                OnPropertyChanged("SaveLogFilePath");
            }
        }

        private string mailServer;
        public string MailServer
        {
            get { return this.mailServer; }
            set
            {
                this.mailServer = value;
                OnPropertyChanged("MailServer");
            }
        }
        private uint mailPort;
        public uint MailPort
        {
            get { return this.mailPort; }
            set
            {
                // The flag is raised before the check. If the check throws, the flag stays true
                // and mailPort keeps its old value.
                this.MailConfigHasError = true;
                if (value < 0 || value > 65535)
                {
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                // This line is reached only for an accepted value. For example, 587 ends with the
                // flag false and MailPort 587, while 70000 throws and leaves the flag true.
                this.MailConfigHasError = false;
                this.mailPort = value;
                OnPropertyChanged("MailPort");
            }
        }
        private string mailFrom;
        public string MailFrom
        {
            get { return this.mailFrom; }
            set
            {
                this.mailFrom = value;
                OnPropertyChanged("MailFrom");
            }
        }
        private string password;
        public string Password
        {
            get { return this.password; }
            set
            {
                this.password = value;
                OnPropertyChanged("Password");
            }
        }
        private string subject;
        public string Subject
        {
            get { return this.subject; }
            set
            {
                this.subject = value;
                OnPropertyChanged("Subject");
            }
        }


        private string toMail1;
        public string ToMail1
        {
            get { return this.toMail1; }
            set
            {
                this.toMail1 = value;
                OnPropertyChanged("ToMail1");
            }
        }
        private string toMail2;
        public string ToMail2
        {
            get { return this.toMail2; }
            set
            {
                this.toMail2 = value;
                OnPropertyChanged("ToMail2");
            }
        }
        private string toMail3;
        public string ToMail3
        {
            get { return this.toMail3; }
            set
            {
                this.toMail3 = value;
                OnPropertyChanged("ToMail3");
            }
        }
        private string toMail4;
        public string ToMail4
        {
            get { return this.toMail4; }
            set
            {
                this.toMail4 = value;
                OnPropertyChanged("ToMail4");
            }
        }
        private string toMail5;
        public string ToMail5
        {
            get { return this.toMail5; }
            set
            {
                this.toMail5 = value;
                OnPropertyChanged("ToMail5");
            }
        }

        /// <summary>
        /// Only assigning a new list raises a notification. Adding or removing items in the
        /// existing list notifies no one.
        /// </summary>
        private List<string> toAddresses;
        public List<string> ToAddresses
        {
            get { return this.toAddresses; }
            set
            {
                this.toAddresses = value;
                OnPropertyChanged("ToAddresses");
            }
        }
        /// <summary>
        /// This field is left out of serialization. After deserialization it is null until a
        /// listener subscribes again.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Combines the handler list it read with the new handler, then swaps the result in
            // only if the field still holds that same list. If another thread changed the field in
            // between, CompareExchange returns the newer list and the loop retries with it.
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
            // Uses the same retry loop as add. Removing a handler that was never added leaves the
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
        /// MemberwiseClone copies every field, including the subscriber list and the ToAddresses
        /// reference. Listeners of the original therefore also receive the copy's notifications,
        /// and both objects edit one list.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Dropping the subscribers keeps the copy's changes from reaching the original's
        /// listeners. Copying the address list means edits to one list do not show in the other.
        /// The strings can be shared because they are immutable.
        /// </summary>
        public MailConfiguration DeepClone()
        {
            var configurationClone = (MailConfiguration)this.MemberwiseClone();
            configurationClone.propertyChanged = null;
            if (this.toAddresses != null)
                configurationClone.toAddresses = new List<string>(this.toAddresses);
            return configurationClone;
        }

        public MailConfiguration ShallowClone()
        {
            // Returns the same result as Clone, typed as MailConfiguration. The cast cannot fail,
            // because MemberwiseClone keeps the runtime type.
            var configurationClone = this.Clone() as MailConfiguration;
            return configurationClone;
        }
        /// <summary>
        /// Does nothing when no handler is subscribed. The name passed in must match the property
        /// name exactly, because bindings match on that name.
        /// </summary>
        private void OnPropertyChanged(string info)
        {
            if (this.propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(info));
        }

    }
}
