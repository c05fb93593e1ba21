/*
 * Holds the state of one file entry as settable properties. Each setter stores its value and then
 * raises PropertyChanged with the public property's own name, so any subscriber can refresh that
 * one field. Every value except the transfer flag and the integer progress is held as a
 * preformatted string, so parsing and formatting are left to whoever sets them. Setters do no
 * checks and raise the event even when the new value equals the old one.
 */
using System.ComponentModel;

namespace DataTransfer.src
{
    public class FileResultLog : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as true, so a new entry reports a transfer until a caller sets the property to
        /// false.
        /// </summary>
        private bool _IsTransmition = true;

        public bool _isTransmition
        {
            get { return _IsTransmition; }
            set
            {
                _IsTransmition = value;
                // The string passed must match the property name exactly; renaming the property
                // without updating it leaves subscribers listening for a name that is never
                // raised.
                OnPropertyChanged("_isTransmition");
            }
        }

        private string _DateTime;

        public string _dateTime
        {
            get { return _DateTime; }
            set
            {
                _DateTime = value;
                OnPropertyChanged("_dateTime");
            }
        }

        private string _TargetID;

        public string _targetID
        {
            get { return _TargetID; }
            set
            {
                _TargetID = value;
                OnPropertyChanged("_targetID");
            }
        }

        private string _Type;

        public string _type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                OnPropertyChanged("_type");
            }
        }

        private string _Filename;

        public string _fileName
        {
            get { return _Filename; }
            set
            {
                _Filename = value;
                OnPropertyChanged("_fileName");
            }
        }

        private string _FileSize;

        public string _fileSize
        {
            get { return _FileSize; }
            set
            {
                _FileSize = value;
                OnPropertyChanged("_fileSize");
            }
        }
        private string _FilePath;

        public string _filePath
        {
            get { return _FilePath; }
            set
            {
                _FilePath = value;
                OnPropertyChanged("_filePath");
            }
        }        
        private string _RemainTime;

        public string _remainTime
        {
            get { return _RemainTime; }
            set
            {
                _RemainTime = value;
                OnPropertyChanged("_remainTime");
            }
        }

        /// <summary>
        /// No range is enforced; any integer assigned, including negatives, is stored and announced
        /// as is.
        /// </summary>
        private int _ProgressValue;

        public int _progressValue
        {
            get { return _ProgressValue; }
            set
            {
                _ProgressValue = value;
                OnPropertyChanged("_progressValue");
            }
        }

        private string _Speed;

        public string _speed
        {
            get { return _Speed; }
            set
            {
                _Speed = value;
                OnPropertyChanged("_speed");
            }
        }

        private string _Result;

        public string _result
        {
            get { return _Result; }
            set
            {
                _Result = value;
                OnPropertyChanged("_result");
            }
        }

        private string _Result_over;

        public string _result_over
        {
            get { return _Result_over; }
            set
            {
                _Result_over = value;
                OnPropertyChanged("_result_over");
            }
        }

        private string _Result_press;

        public string _result_press
        {
            get { return _Result_press; }
            set
            {
                _Result_press = value;
                OnPropertyChanged("_result_press");
            }
        }

        private string _Percent;

        public string _percent
        {
            get { return _Percent; }
            set
            {
                _Percent = value;
                OnPropertyChanged("_percent");
            }
        }

        /// <summary>
        /// Raised once per property assignment and carries only the property name, so handlers must
        /// read the new value back from the property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so callers may also raise a change for any name; with no subscribers the null
        /// check makes the call do nothing.
        /// </summary>
        public void OnPropertyChanged(string value)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(value));
            }
        }
    }
}
