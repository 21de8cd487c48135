/*
 * Command identifier strings for the USB dialog's next and cancel actions.
 */
namespace Talbenor.SmartParts.ProgramSupport.USB {
  public static class USBConstants {
    public const string Next = "command://USBConstants.next";
    public const string Cancel = "command://USBConstants.Cancel";
  }
}
