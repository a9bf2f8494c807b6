/*
 * Holds an author's personal data for data binding: each setter stores its value and raises
 * PropertyChanged under the property's name. The FirstName and LastName setters also raise
 * LookupName, which is computed from those two fields on each read. Dispose only calls
 * ViewModelBase.Cleanup and leaves the values in place.
 */
using System;
using GalaSoft.MvvmLight;

namespace Elrivik.Model
{
    /// <summary>
    /// The author of a lecture or book: the person fields of the user profile (Model/User).
    /// </summary>
    public class Author : ViewModelBase, IDisposable
    {
        string salutation;
        public string Salutation
        {
            get { return salutation; }
            set
            {
                // There is no equality check, so assigning the same value still raises
                // PropertyChanged, as in every setter here.
                salutation = value;
                RaisePropertyChanged("Salutation");
            }
        }

        string firstName;
        public string FirstName
        {
            get { return firstName; }
            set
            {
                firstName = value;
                RaisePropertyChanged("FirstName");
                // LookupName has no field of its own, so without this notice its bindings would
                // keep showing the old name.
                RaisePropertyChanged("LookupName");
            }
        }

        string lastName;
        public string LastName
        {
            get { return lastName; }
            set
            {
                lastName = value;
                RaisePropertyChanged("LastName");
                // For the same reason as in FirstName: a changed last name changes LookupName.
                RaisePropertyChanged("LookupName");
            }
        }

        string address1;
        public string Address1
        {
            get { return address1; }
            set
            {
                address1 = value;
                RaisePropertyChanged("Address1");
            }
        }

        string address2;
        public string Address2
        {
            get { return address2; }
            set
            {
                address2 = value;
                RaisePropertyChanged("Address2");
            }
        }

        string school;
        public string School
        {
            get { return school; }
            set
            {
                school = value;
                RaisePropertyChanged("School");
            }
        }

        string schoolCity;
        public string SchoolCity
        {
            get { return schoolCity; }
            set
            {
                schoolCity = value;
                RaisePropertyChanged("SchoolCity");
            }
        }

        string city;
        /// <summary>
        /// City and SchoolCity are separate fields; setting one does not touch the other.
        /// </summary>
        public string City
        {
            get { return city; }
            set
            {
                city = value;
                RaisePropertyChanged("City");
            }
        }

        /// <summary>
        /// Zip is text, so codes with leading zeros keep them.
        /// </summary>
        string zip;
        public string Zip
        {
            get { return zip; }
            set
            {
                zip = value;
                RaisePropertyChanged("Zip");
            }
        }

        string state;
        public string State
        {
            get { return state; }
            set
            {
                state = value;
                RaisePropertyChanged("State");
            }
        }

        string country;
        public string Country
        {
            get { return country; }
            set
            {
                country = value;
                RaisePropertyChanged("Country");
            }
        }

        string mail;
        public string Mail
        {
            get { return mail; }
            set
            {
                mail = value;
                RaisePropertyChanged("Mail");
            }
        }

        string homePhone;
        public string HomePhone
        {
            get { return homePhone; }
            set
            {
                homePhone = value;
                RaisePropertyChanged("HomePhone");
            }
        }

        string mobilephone;
        public string Mobilephone
        {
            get { return mobilephone; }
            set
            {
                mobilephone = value;
                // The raised name must match the property name exactly, lowercase p included, or
                // bindings to Mobilephone miss the change.
                RaisePropertyChanged("Mobilephone");
            }
        }

        string authorUniqueId;
        public string AuthorUniqueId
        {
            get { return authorUniqueId; }
            set
            {
                // The id is stored as given; nothing here creates or checks it.
                authorUniqueId = value;
                RaisePropertyChanged("AuthorUniqueId");
            }
        }

        string imagePath;
        public string ImagePath
        {
            get { return imagePath; }
            set
            {
                // This is kept as a plain path; the file is neither checked nor loaded here.
                imagePath = value;
                RaisePropertyChanged("ImagePath");
            }
        }

        string description;
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        /// The format is "first, last", as in User.LookupName.
        /// </summary>
        public string LookupName
        {
            // Uses the fields directly: first "X" and last "Y" give "X, Y", and both null give ",
            // " because Format prints null as empty.
            get { return String.Format("{0}, {1}", firstName, lastName); }
        }

        /// <summary>
        /// Unregisters the author from the messenger.
        /// </summary>
        public void Dispose()
        {
            // Only the messenger registration is dropped; the property values stay set.
            Cleanup();
        }
    }
}
