/*
 * Offers backlight levels as a fixed list of ten-percent steps, shown as culture-formatted
 * percentages, and snaps any assigned level onto that grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
{
  public class LevelDropDown : TypedComboBox<int>
  {
    public LevelDropDown()
    {
      Items = new List<int>() { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
      // Initial value
      SelectedItem = 50;
    }

    protected override string NameForItem( int item )
    {
      // For example, 30 becomes 0.3, which is shown as a whole percentage.
      return String.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0:P0}", item / 100.0 );
    }

    public new int SelectedItem
    {
      get
      {
        return base.SelectedItem;
      }
      set
      {
        int tenPercentVal = Math.Max( 0, Math.Min( 100, value ) );
        // Math.Round rounds halves to even by default, so 47 becomes 50 but 25 becomes 20.
        int nextMultipleOf10 = (int)(Math.Round( (double)tenPercentVal / 10 ) * 10);
        base.SelectedItem = nextMultipleOf10;
      }
    }
  }
}
