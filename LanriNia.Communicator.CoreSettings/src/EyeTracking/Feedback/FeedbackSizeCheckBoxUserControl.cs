/*
 * Editor for a feedback size range: two spin boxes hold the lower and upper radius, which
 * FeedbackSizeCheckBox fills from the button properties in StartEdit and reads back in StopEdit,
 * and the checkbox then counts as selected while the tracker's dot radius lies within that range.
 */
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// User control used for editing the button
    /// </summary>
    public partial class FeedbackSizeCheckBoxUserControl : ButtonPropertiesUserControl
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public FeedbackSizeCheckBoxUserControl()
        {
            //init comonents
            InitializeComponent();

			// The constructor replaces the designer's fractional step and limits with whole-number
			// steps bounded by FeedbackSizeCommand's radius limits.
			_numericLowerBounds.DecimalPlaces = 0;
			_numericLowerBounds.Maximum = FeedbackSizeCommand.RadiusMaxValue;
			_numericLowerBounds.Minimum = FeedbackSizeCommand.RadiusMinValue;
			_numericLowerBounds.Increment = 1;

            _numericUpperBounds.DecimalPlaces = 0;
            _numericUpperBounds.Maximum = FeedbackSizeCommand.RadiusMaxValue;
            _numericUpperBounds.Minimum = FeedbackSizeCommand.RadiusMinValue;
            _numericUpperBounds.Increment = 1;
		}
        #endregion

        #region properties
        /// <summary>
        /// Sets and returns the currently selected feedback size
        /// </summary>
        public short FeedbackSizeLowerBounds
        {
            get
            {
                // The cast to short drops any fractional part of the decimal value.
                return (short)_numericLowerBounds.Value;
            }
            set
            {
                // An out-of-range value, which NumericUpDown would reject with an exception, is
                // skipped and the previous value stays, for example a stored radius below
                // RadiusMinValue.
                if (_numericLowerBounds.Maximum >= value && _numericLowerBounds.Minimum <= value)
                {
                    _numericLowerBounds.Value = value;
                }
            }
        }

        /// <summary>
        /// Sets and returns the currently selected feedback size
        /// </summary>
        public short FeedbackSizeUpperBounds
        {
            get
            {
                return (short)_numericUpperBounds.Value;
            }
            set
            {
                if (_numericUpperBounds.Maximum >= value && _numericUpperBounds.Minimum <= value)
                {
                    _numericUpperBounds.Value = value;
                }
            }
        }
        #endregion
    }
}
