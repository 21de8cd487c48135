/*
 * Command identifier strings for the language dialog's download and cancel actions.
 */
namespace Talbenor.SmartParts.ProgramSupport.GetLanguage {
  public static class Constants {
    public const string Download = "command://GetLanguage.Download";
    public const string Cancel = "command://GetLanguage.Close";
  }
}
