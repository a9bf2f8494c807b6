/*
 * Bindable shape placed on a canvas by four edge coordinates, showing an image and carrying an
 * action chosen from a fixed list. The constructor fills the per-shape list with six ActionType
 * entries, selects the first one and loads a default image, so SelectedAction starts as one of
 * those list entries.
 */
using System;
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

namespace Elrivik.Model
{
    public class CanvasMMShape : ViewModelBase
    {
        private double _top;
        private double _bottom;
        private double _left;
        private double _right;
        private BitmapImage _image;
        /// <summary>
        /// Each shape gets its own list and its own ActionType objects, so entries are not shared
        /// between shapes.
        /// </summary>
        private ObservableCollection<ActionType> _actionTypes;
        private ActionType _selectedAction;

        public double Top
        {
            get { return _top; }
            set
            {
                _top = value;
                RaisePropertyChanged("Top");
            }
        }

        public double Bottom
        {
            get { return _bottom; }
            set
            {
                _bottom = value;
                RaisePropertyChanged("Bottom");
            }
        }

        public double Left
        {
            get { return _left; }
            set
            {
                _left = value;
                RaisePropertyChanged("Left");
            }
        }

        public double Right
        {
            get { return _right; }
            set
            {
                _right = value;
                RaisePropertyChanged("Right");
            }
        }

        public BitmapImage Image
        {
            get { return _image; }
            set
            {
                _image = value;
                RaisePropertyChanged("Image");
            }
        }

        public ObservableCollection<ActionType> ActionTypes
        {
            get { return _actionTypes; }
            set
            {
                _actionTypes = value;
                RaisePropertyChanged("ActionTypes");
            }
        }

        /// <summary>
        /// The setter takes any ActionType, including null or one that is not in ActionTypes.
        /// </summary>
        public ActionType SelectedAction
        {
            get { return _selectedAction; }
            set
            {
                _selectedAction = value;
                RaisePropertyChanged("SelectedAction");
            }
        }

        public CanvasMMShape()
        {
            _actionTypes = new ObservableCollection<ActionType>();
            // Ids 0 to 5 equal the list positions, so ActionTypes[n].ActionId == n for these six
            // entries; for example ActionTypes[3].ActionId is 3.
            _actionTypes.Add(new ActionType(0,"Keine Aktion"));
            _actionTypes.Add(new ActionType(1,"Öffne Infobox"));
            _actionTypes.Add(new ActionType(2,"Öffne Webadresse"));
            _actionTypes.Add(new ActionType(3, "Öffne Datei im externen Player"));
            _actionTypes.Add(new ActionType(4, "Öffne Audio Datei im internen Player"));
            _actionTypes.Add(new ActionType(5, "Öffne Video Datei im internen Player"));
            // Set through the fields rather than the properties, so no PropertyChanged is raised
            // during construction; the selection is the same object as the first list entry.
            _selectedAction = ActionTypes[0];
            _image = new BitmapImage(new Uri(@"\Images\stop.png",UriKind.Relative));
         }

        /// <summary>
        /// Pairs a numeric action id with its display name; both properties raise PropertyChanged.
        /// </summary>
        public class ActionType : ViewModelBase
        {
            private string _name;
            private int _actionId;

            public int ActionId
            {
                get { return _actionId; }
                set 
                { 
                    _actionId = value;
                    RaisePropertyChanged("ActionId");
                }
            }
            
            public string Name
            {
                get { return _name; }
                set
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }

            /// <summary>
            /// Goes through the property setters, so each argument also raises PropertyChanged,
            /// though nothing can be listening yet.
            /// </summary>
            public ActionType(int broj,string ime)
            {
                ActionId = broj;
                Name = ime;
            }
        }
    }
}
