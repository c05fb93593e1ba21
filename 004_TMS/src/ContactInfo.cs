/*
 * Holds a contact's type, numeric ID and alias, and notifies listeners through PropertyChanged
 * each time a setter stores a value, using the same store-then-notify steps for every property.
 */
using System.ComponentModel;


namespace TMS
{
    public class ContactInfo : INotifyPropertyChanged
    {
        private string _contactType;
        private int _contactID;
        private string _contactAlias;

        public string ContactType
        {
            get
            {
                return _contactType;
            }
            set
            {
                _contactType = value;
                ProChangedHandler("ContactType");
            }
        }
        public int ContactID
        {
            // ContactID is an int, so it reads zero until set; the event is raised for any
            // assigned value, including a repeat.
            set
            {
                _contactID = value;
                ProChangedHandler("ContactID");
            }
            get
            {
                return _contactID;
            }
        }
        public string ContactAlias
        {
            set
            {
                _contactAlias = value;
                ProChangedHandler("ContactAlias");
            }
            get
            {
                return _contactAlias;
            }
        }

        private void ProChangedHandler(string info)
        {
            // Skips raising when nothing has subscribed to the event yet.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }


}
