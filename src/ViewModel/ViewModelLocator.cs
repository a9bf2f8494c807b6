using GalaSoft.MvvmLight.Messaging;

namespace Elrivik.ViewModel {
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // Both view models are built eagerly. The Create methods do nothing when an instance
            // exists, so every locator instance shares the same static view models.
            CreateMain();
            CreateUser();
        }

		private static MainViewModel _main;
		
		
        /// <summary>
        /// Gets the Main property.
        /// </summary>
        public static MainViewModel MainStatic
        {
            get
            {
                // Recreates the view model on demand after ClearMain has dropped it.
                if (_main == null)
                {
                    CreateMain();
                }
                return _main;
            }
        }

        /// <summary>
        /// Gets the Main property.
        /// </summary>
        public MainViewModel Main
        {
            get
            {
                return MainStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the Main property.
        /// </summary>
        public static void ClearMain()
        {
            // Cleanup runs before the reference is dropped. The next MainStatic read builds a
            // fresh instance.
            if (_main != null)
            {
                _main.Cleanup();
                _main = null;
            }
        }

        /// <summary>
        /// Provides a deterministic way to create the Main property.
        /// </summary>
        public static void CreateMain()
        {
            if (_main == null)
            {
                _main = new MainViewModel();
            }
        }

		private static UserViewModel _user;
		
		
        /// <summary>
        /// Gets the User property.
        /// </summary>
        public static UserViewModel UserStatic
        {
            get
            {
                if (_user == null)
                {
                    CreateUser();
                }
                return _user;
            }
        }

        /// <summary>
        /// Gets the User property.
        /// </summary>
        public UserViewModel User
        {
            get
            {
                return UserStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the User property.
        /// </summary>
        public static void ClearUser()
        {
            if (_user != null)
            {
                _user.Cleanup();
                _user = null;
            }
        }

        /// <summary>
        /// Provides a deterministic way to create the User property.
        /// </summary>
        public static void CreateUser()
        {
            if (_user == null)
            {
                // Constructing UserViewModel reads the settings file and can show an error window.
                _user = new UserViewModel();
            }
        }


        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {
            // Clears Main before User. Each clear does nothing when its instance is already gone.
            ClearMain();
            ClearUser();
        }
    }
}
