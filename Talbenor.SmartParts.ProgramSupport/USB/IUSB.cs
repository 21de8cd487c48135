using Talbenor.SmartParts.ProgramSupport.USB.DiskInfo;

namespace Talbenor.SmartParts.ProgramSupport.USB {
  /// <summary>
  /// This is the view for copying to a USB drive. EnableButtons follows a finished process, pairing
  /// with DisableButtons; DriveLetter and AllowInternet return the user's choices.
  /// </summary>
  public interface IUSB {
    /// <summary>
    /// Closes the Form
    /// </summary>
    void Close();

    /// <summary>
    /// Disables the Buttons
    /// </summary>
    void DisableButtons();

    /// <summary>
    /// Presents to the user the USB devices
    /// </summary>
    void SetUSB(DiskCollection Drives);

    /// <summary>
    /// Gets a value indicating if the user wants to let
    /// the software know that they are connected to the internet
    /// </summary>
    bool AllowInternet { get; }

    /// <summary>
    /// Gets the Drive Letter the user selected
    /// </summary>
    string DriveLetter { get; }

    /// <summary>
    /// Reports the Progress
    /// </summary>
    void ReportProgress(int percentage, string message);

    /// <summary>
    /// Then process has finished. EnableButtons
    /// </summary>
    void EnableButtons();

    /// <summary>
    /// Shows the message
    /// </summary>
    void ShowMessage(string message, bool HideControls);
  }
}
