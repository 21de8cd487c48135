/*
 * Creates each missing directory on the path to a file's folder, one level at a time.
 */
using System;
using System.IO;

namespace Talbenor.SmartParts.ProgramSupport.VersionUpdate.ContentUpdate {
  public class FolderCreation {
    public static void CreateFolderStructure(string filePath) {
      var file = new FileInfo(filePath);
      var split = file.Directory.FullName.Split('\\', '/');
      // The first segment is blanked because the walk already starts from the root name.
      split[0] = string.Empty;
      var path = file.Directory.Root.Name;
      foreach (var s in split) {
        path = Path.Combine(path, s);
        if (!Directory.Exists(path))
          Directory.CreateDirectory(path);
      }
    }
  }
}
