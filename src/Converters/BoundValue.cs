/*
 * Holds a number, a minimum and a string for data binding, and raises PropertyChanged with the
 * property's name on each assignment so bound views refresh.
 */
using System.ComponentModel;

namespace Elrivik.Converters
{
    public class BoundValue : INotifyPropertyChanged
    {
        private double _value;
        private double _minvalue;
        private string _slika;

        public double NumValue
        {
            get { return _value; }
            set
            {
                // The setter stores and then notifies even when the new value equals the old one.
                _value = value;
                // This string must match the property name exactly, or listeners filtering by name
                // won't refresh.
                OnPropertyChanged("NumValue");
            }
        }
        public double MinValue
        {
            get { return _minvalue; }
            set
            {
                _minvalue = value;
                OnPropertyChanged("MinValue");
            }
        }
        public string Slika
        {
            get { return _slika; }
            set
            {
                _slika = value;
                OnPropertyChanged("Slika");
            }
        }

        private void OnPropertyChanged(string propName)
        {
            // With no subscribers, the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
