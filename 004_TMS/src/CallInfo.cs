/*
 * Holds one call record as six string properties and raises PropertyChanged after each setter
 * stores its value, so a bound view can refresh the changed column. Every setter does the same two
 * steps: store the field, then pass the property's own name to the private notifier.
 */
using System.ComponentModel;

namespace TMS
{
    public class CallInfo : INotifyPropertyChanged
    {
        //private fields
        private string index;
        private string dateTimeString;
        private string contact;
        private string callType;
        private string status;
        private string talkTime;
        //public properties
        public string Index
        {
            // The event fires on every assignment, even when the new value equals the old one, and
            // the name string must match the property name exactly because listeners compare
            // against it.
            set
            {
                index = value;
                this.PropertyChangedHandler("Index");
            }
            get { return this.index; }
        }
        public string DateTimeString
        {
            set
            {
                dateTimeString = value;
                this.PropertyChangedHandler("DateTimeString");
            }
            get { return this.dateTimeString; }
        }
        public string Contact
        {
            set
            {
                contact = value;
                this.PropertyChangedHandler("Contact");
            }
            get { return this.contact; }
        }
        public string CallType
        {
            set
            {
                callType = value;
                this.PropertyChangedHandler("CallType");
            }
            get { return this.callType; }
        }
        public string Status
        {
            set
            {
                status = value;
                this.PropertyChangedHandler("Status");
            }
            get { return this.status; }
        }
        public string TalkTime
        {
            set
            {
                talkTime = value;
                this.PropertyChangedHandler("TalkTime");
            }
            get { return this.talkTime; }
        }
        //notifies listeners that a property has changed
        private void PropertyChangedHandler(string info)
        {
            // With no subscribers the event is null, so this check skips the call and setting
            // properties before anything binds does nothing extra.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
