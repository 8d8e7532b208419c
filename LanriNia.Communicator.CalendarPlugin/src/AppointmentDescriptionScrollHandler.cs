/*
 * Holds two integers for scrolling the selected appointment's description: a content offset that
 * cannot fall below zero, and the height of the last content object, which starts at 200. Nothing
 * here reads them; they are plain state kept for other code.
 */
namespace LanriNia.Communicator.CalendarPlugin
{
    public class AppointmentDescriptionScrollHandler
    {
        #region private member variables

        private int _selectedDescriptionContentOffset = 0;
        private int _lastSelectedDescriptionContentObjectHeight = 200;

        #endregion private member variables

        public AppointmentDescriptionScrollHandler()
        {
        }

        #region public methods
        
        public int SelectedDescriptionContentOffset
        {
            get 
            { 
                return _selectedDescriptionContentOffset; 
            }
            set 
            {
                // Negative values clamp to zero, so -15 is stored as 0; there is no upper bound
                // here.
                _selectedDescriptionContentOffset = System.Math.Max(value, 0); 
                
            }
        }
        public int LastSelectedDescriptionContentObjectHeight
        {
            get 
            {
                return _lastSelectedDescriptionContentObjectHeight; 
            }
            set 
            { 
                _lastSelectedDescriptionContentObjectHeight = value; 
            }
        }

        #endregion
    }
}
