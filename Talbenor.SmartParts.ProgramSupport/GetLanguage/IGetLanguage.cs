using System.Collections.Generic;

namespace Talbenor.SmartParts.ProgramSupport.GetLanguage {
  /// <summary>
  /// The presenter reads Selected when Download is invoked; an empty list only shows a message.
  /// Close is called once downloading finishes.
  /// </summary>
  public interface IGetLanguage {

    /// <summary>
    /// Informs the view to Populate the Data
    /// </summary>
    void SetData(List<LanguageItem> languages);

    /// <summary>
    /// Gets the Selected Languages
    /// </summary>
    List<LanguageItem> Selected { get; }

    /// <summary>
    /// Informs the user of a message
    /// </summary>
    void Message(string message);

    /// <summary>
    /// Lets the user know its downloading
    /// </summary>
    /// <param name="message"></param>
    void ShowDownload(string message);

    /// <summary>
    /// Closes the view
    /// </summary>
    void Close();
  }
}
