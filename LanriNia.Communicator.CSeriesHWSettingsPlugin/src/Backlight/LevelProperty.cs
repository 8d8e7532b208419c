namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
{
  using System;
  using PluginUtilities.ButtonProperties;


  /// <summary>
  /// This class contains information about the backlight level property.
  /// </summary>
  internal class LevelProperty : IButtonProperty<int>
  {
    #region Field

    private readonly string _name;

    #endregion Field



    /// <summary>
    /// Initializes a new instance of the <see cref="LevelProperty"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    public LevelProperty( string name )
    {
      this._name = name;
    } // end of public LevelProperty( string name )

    /// <summary>
    /// This method gets level from a property list.
    /// </summary>
    /// <param name="properties">The property list.</param>
    /// <returns>The level.</returns>
    public int GetValue( IPropertyCollection properties )
    {
      // A missing or unparsable entry falls back to 50 percent.
      string valueString = properties.GetValue(_name);
      int val;
      if ( (valueString != null) && int.TryParse( valueString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out val ) )
      {
        // The stored index starts at 0 for 10 percent: "0" gives 10, "9" gives 100.
        return (val + 1) * 10;
      }

      return 50;
    } // end of  public int GetValue( IPropertyCollection properties )

    /// <summary>
    /// This method save the level into a property list.
    /// </summary>
    /// <param name="properties">The property list.</param>
    /// <param name="value">The level.</param>
    public void SetValue( IPropertyCollection properties, int value )
    {
      // Clamped to 10..100 so the stored index stays between 0 and 9, e.g. 5 is stored as "0".
      int valueMax100 =  Math.Max( 10, Math.Min( 100, value ));
      // Integer division drops units, so 47 is stored as "3" and reads back as 40.
      int valueFirst10 = (valueMax100 / 10) - 1;
      properties.SetValue( _name, valueFirst10.ToString(System.Globalization.CultureInfo.InvariantCulture) );    
    } // end of public void SetValue( IPropertyCollection properties, int value )
  } // end of internal class LevelProperty : IButtonProperty
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
