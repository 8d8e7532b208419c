namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
{
  using System.Collections.Generic;
  using PluginBase;
  using Properties;
  using PluginUtilities.ButtonProperties;



  /// <summary>
  /// This class describes the property of the LevelCommand.
  /// </summary>
  internal class LevelCommandProperties
  {
    #region Field
    /// <summary>
    /// The wrapper around the caller's list; reads and writes go through it by the property names
    /// below.
    /// </summary>
    private IPropertyCollection _properties;
    /// <summary>
    /// The stored value is a step index, not a percentage; LevelProperty converts between the two.
    /// </summary>
    private readonly LevelProperty _level = new LevelProperty("BacklightValueCommand");
    private readonly ChangeModeProperty _changeMode = new ChangeModeProperty("BacklightModeCommand");
    #endregion Field

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="LevelCommandProperties"/> class.
    /// </summary>
    /// <param name="propeties">The propeties.</param>
    internal LevelCommandProperties( List<IProperty> propeties )
    {
      // Must come first, because ChangeMode and Level read the collection built here.
      this.PropertiesList = propeties;
    } // end of internal LevelCommandProperties( List<IProperty> propeties )

    #endregion Constructor

    #region Public Properties

    internal List<IProperty> PropertiesList
    {
      get
      {
        return _properties.AsList();
      }
      set
      {
        this._properties = new ListPropertyCollection( value );
      }
    }

    internal ChangeMode ChangeMode
    {
      get
      {
        return _changeMode.GetValue( _properties );
      }
      set
      {
        _changeMode.SetValue( _properties, value );
      }
    }

    internal int Level
    {
      get
      {
        return _level.GetValue( _properties );
      }
      set
      {
        _level.SetValue( _properties, value );
      }
    }

    #endregion Public Properties
  }
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
