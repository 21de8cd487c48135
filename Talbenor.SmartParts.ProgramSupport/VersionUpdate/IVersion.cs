namespace Talbenor.SmartParts.ProgramSupport.VersionUpdate {
  /// <summary>
  /// ShowNewVersion and ShowNoVersionUpdateNeeded are the two outcomes of a version check.
  /// </summary>
  public interface IVersion {
    /// <summary>
    /// Closes the update view
    /// </summary>
    void Close();

    /// <summary>
    /// Let's the user know there is a new version
    /// </summary>
    void ShowNewVersion();

    /// <summary>
    /// Lets the user know they are on the newest version
    /// </summary>
    void ShowNoVersionUpdateNeeded();
  }
}
