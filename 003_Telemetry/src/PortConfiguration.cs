/*
 * Holds eight port numbers as a serializable object that notifies its listeners of each change and
 * shares one error flag among all the ports. Each port setter rejects values outside 0 to 65535 by
 * throwing an ArgumentException, with PortConfigHasError left true on that path. An accepted value
 * clears the flag, is stored, and raises PropertyChanged with the port's name. Subscribers live in
 * a field left out of serialization and are changed with a lock-free retry loop. Clone and
 * ShallowClone keep the original's subscribers, and DeepClone drops them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Telemetry.src
{
    [Serializable]
    public class PortConfiguration : INotifyPropertyChanged
    {
        private bool portConfigHasError;
        public bool PortConfigHasError
        {
            // The flag records the outcome of the most recent port assignment only. It does not
            // say which port failed.
            get { return this.portConfigHasError; }
            set
            {
                this.portConfigHasError = value;
                OnPropertyChanged("PortConfigHasError");
            }
        }
        private int rrsPort;
        public int RRSPort
        {
            get { return this.rrsPort; }
            set
            {
                // The flag is set before the range check, so a rejected value leaves it true and
                // rrsPort keeps its old value. The other ports set the flag only inside the
                // failing branch, which gives the same end state.
                this.PortConfigHasError = true;
                if (value < 0 || value > 65535)
                {
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                // Reset through the property, so the screen is told the value is accepted.
                this.PortConfigHasError = false;
                this.rrsPort = value;
                OnPropertyChanged("RRSPort");
            }
        }
        private int lpPort;
        public int LPPort
        {
            get { return this.lpPort; }
            set
            {
                // The accepted range is 0 through 65535. For example, -1 and 65536 throw, while 0
                // and 65535 are stored.
                if (value < 0 || value > 65535)
                {
                    // The flag is set before throwing, so the view shows the error even though the
                    // assignment fails and lpPort is unchanged.
                    this.PortConfigHasError = true;
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                // One flag serves all eight ports. An accepted value on any port clears an error
                // left by another port, and the screen is told of the change.
                this.PortConfigHasError = false;
                this.lpPort = value;
                OnPropertyChanged("LPPort");
            }
        }
        private int tmpPort;
        public int TMPPort
        {
            get { return this.tmpPort; }
            set
            {
                if (value < 0 || value > 65535)
                {
                    this.PortConfigHasError = true;
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                this.PortConfigHasError = false;
                this.tmpPort = value;
                OnPropertyChanged("TMPPort");
            }
        }
        private int rcpPort;
        public int RCPPort
        {
            get { return this.rcpPort; }
            set
            {
                if (value < 0 || value > 65535)
                {
                    this.PortConfigHasError = true;
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                this.PortConfigHasError = false;
                this.rcpPort = value;
                OnPropertyChanged("RCPPort");
            }
        }
        private int tpPort;
        public int TPPort
        {
            get { return this.tpPort; }
            set
            {
                if (value < 0 || value > 65535)
                {
                    this.PortConfigHasError = true;
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                // For example, after LPPort = 70000 fails the flag is true. A later TPPort = 8080
                // sets it back to false, even though LPPort still holds its earlier value.
                this.PortConfigHasError = false;
                this.tpPort = value;
                OnPropertyChanged("TPPort");
            }
        }

        private int dtpPort;
        public int DTPPort
        {
            get { return this.dtpPort; }
            set
            {
                if (value < 0 || value > 65535)
                {
                    this.PortConfigHasError = true;
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                this.PortConfigHasError = false;
                this.dtpPort = value;
                OnPropertyChanged("DTPPort");
            }
        }

        private int selfDefineDataPort;
        public int SelfDefineDataPort
        {
            get { return this.selfDefineDataPort; }
            set
            {
                if (value < 0 || value > 65535)
                {
                    this.PortConfigHasError = true;
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                this.PortConfigHasError = false;
                this.selfDefineDataPort = value;
                OnPropertyChanged("SelfDefineDataPort");
            }
        }

        private int rtpPort;
        public int RTPPort
        {
            get { return this.rtpPort; }
            set
            {
                if (value < 0 || value > 65535)
                {
                    this.PortConfigHasError = true;
                    throw new ArgumentException("Port must not be less than 1 or greater than 65535.");
                }
                this.PortConfigHasError = false;
                this.rtpPort = value;
                OnPropertyChanged("RTPPort");
            }
        }


        /// <summary>
        /// This field is left out of serialization. A deserialized object has no subscribers until
        /// listeners attach again.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Builds the combined handler list from the value it read and swaps it in only if the
            // field is still unchanged. If another thread got there first, the loop retries with
            // the newer list.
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
            // list as it was.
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
        /// The copy also gets the original's subscriber list, so listeners of the original are
        /// notified of the copy's changes too.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// All other fields are value types, so MemberwiseClone already copies them fully. Clearing
        /// the subscribers is the only extra step, and it keeps the copy's changes away from the
        /// original's listeners.
        /// </summary>
        public PortConfiguration DeepClone()
        {
            var configurationClone = (PortConfiguration)this.MemberwiseClone();
            configurationClone.propertyChanged = null;
            return configurationClone;
        }

        public PortConfiguration ShallowClone()
        {
            // Returns the same result as Clone, typed as PortConfiguration. The cast cannot fail,
            // because MemberwiseClone keeps the runtime type.
            var configurationClone = this.Clone() as PortConfiguration;
            return configurationClone;
        }

        /// <summary>
        /// Does nothing when no handler is subscribed. The name passed in must equal the property
        /// name for bound views to refresh.
        /// </summary>
        private void OnPropertyChanged(string info)
        {
            if (this.propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
