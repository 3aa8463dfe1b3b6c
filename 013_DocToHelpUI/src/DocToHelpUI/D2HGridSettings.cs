namespace DocToHelpUI
{
  using System;
  using System.Configuration;

  /// <summary>Class that provides a storage for the worker grid settings.
  /// The class inherits from the settings base so that it can be stored 
  /// in the application settings storage.</summary>
  public class D2HGridSettings : ApplicationSettingsBase
  {
    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="D2HGridSettings"/> class.</summary>
    /// <param name="grid">The grid that needs settings to be saved.</param> 
    /// <param name="key">The unique name to form grid key from.</param>
    public D2HGridSettings(D2HBaseGrid grid, string key)
    {
      if (grid == null)
        throw new ArgumentNullException("grid");
      _grid = grid;
      // The grid name is combined with the key so several grids can keep separate settings.
      SettingsKey = _grid.Name + key;
    }
    #endregion

    #region Public methods

    /// <summary>Loads grid settings.</summary>
    public virtual void Load()
    {
      // An empty layout comes from the default value when nothing has been saved yet.
      _grid.ColumnLayout = ColumnLayout;       // Applying the saved column width and position.
    }

    /// <summary>Saves grid settings.</summary>
    public override void Save()
    {
        // The current layout is captured just before saving, so what is stored matches the grid at
        // save time.
        ColumnLayout = _grid.ColumnLayout;       // Save width and order information.
      base.Save();
    }
    #endregion

        #region Public properties
    
    /// <summary>Gets or sets a cells width and order information.</summary>
    [DefaultSettingValue("")]
    [UserScopedSetting]
    public string ColumnLayout
    {
      get { return (string)this["ColumnLayout"]; }
      set { this["ColumnLayout"] = value; }
    }

    /// <summary>Gets or sets the last sorted column.</summary>
    [UserScopedSetting, DefaultSettingValue("")]
    public string SortColumn
    {
      get { return (string)this["SortColumn"]; }
      set { this["SortColumn"] = value; }
    }

    /// <summary>Gets or sets the last sorting direction.</summary>
    [UserScopedSetting, DefaultSettingValue("1")]
    public int SortDirection
    {
      // Defaults to 1 when nothing is stored, so the stored value is always an int.
      get { return (int)this["SortDirection"]; }
      set { this["SortDirection"] = value; }
    }
    #endregion

    #region Protected member

    /// <summary>The grid that needs settings to be saved/loaded.</summary>
    protected D2HBaseGrid _grid;
    #endregion
  }
}
