/*
 * Command identifier string for closing the version update view.
 */
namespace Talbenor.SmartParts.ProgramSupport.VersionUpdate {
  public static class VersionConstants {
    public const string Close = "command://VersionConstants.Close";
  }
}
