namespace LanriNia.Communicator.GSMContracts.Utils
{
    // Factory class for creating a standard GenericTimer
    public class TimerFactory
    {    
        // Singleton instance
        private static TimerFactory _instance;        
        // MultiTimer instance
        private readonly MultiTimer _multiTimer = new FormsBasedMultiTimer();

        // Private constructor since this is a singleton
        private TimerFactory()
        {
        }

        // Creates a new standard timer
        public static GenericTimer CreateStandarTimer()
        {
            // Every standard timer shares the "Common" key, so all of them fire through the same
            // synchronizing object.
            return new TimerBasedTimer("Common");
        }

        public static TimerFactory Instance
        {
            get 
            {
                // Lazy creation with no lock; two threads that both see null can each build an
                // instance.
                if (_instance == null)
                {
                    _instance = new TimerFactory();
                }
                return _instance;
            }
        }

        /// <summary>
        /// One MultiTimer is shared by everyone who goes through Instance.
        /// </summary>
        public MultiTimer MultiTimer
        {
            get { return _multiTimer; }
        }
    }
}
