/*
 * Resolves the program's storage root and the named folders beneath it (INDEX, DATA, PUBLISH,
 * BOOKMARKS), and checks or clears files in them. Every folder path is built from
 * LocalApplicationData, which is worked out again on each read: in web mode it is
 * Config.BaseInstallFolder, otherwise that setting or the entry assembly's folder. Per-language
 * subfolders go through SubFolderWithin, which matches the name ignoring case and refuses names
 * that resolve outside the base folder. PUBLISH and BOOKMARKS are created when read; INDEX and
 * DATA are not.
 */
using System;
using System.IO;
using System.Reflection;
using Talbenor.Common.Configuration;

namespace Talbenor.Domain.Files
{
	public static class FolderHelper
	{
		/// <summary>
		/// Holds the latest result of IsWebBased; the getter recomputes it on every read.
		/// </summary>
		private static bool? isWeb = null;
        public static bool IsWebBased
        {
			get
			{
				var assy = Assembly.GetExecutingAssembly();
				// Web mode is decided only by whether the executing assembly's path contains
				// "ASP.NET", compared case-sensitively.
				if (assy.Location.Contains("ASP.NET"))
				{
					isWeb = true;
				}
				else
				{
					isWeb = false;
				}

				return (bool)isWeb;
			}
		}

		/// <summary>
		/// In web mode an unset Config.BaseInstallFolder leaves the root empty, and the getter
		/// throws instead of returning "".
		/// </summary>
		public static string LocalApplicationData
		{
			get
			{
				var x = "";
				if (IsWebBased)
					x = Config.BaseInstallFolder;
				else
				{
					if (string.IsNullOrEmpty(Config.BaseInstallFolder))
					{
						var f = new FileInfo(Assembly.GetEntryAssembly().Location);
						x = f.DirectoryName;
					}
					else
						x = Config.BaseInstallFolder;
				}
				if(string.IsNullOrEmpty(x))
					throw new Exception("LocalApplicationData is empty");

				return x;
			}
		}

		public static string INDEXFolder
		{
			get
			{
				return Path.Combine(LocalApplicationData, "INDEX");
			}
		}

		public static string INDEXFolderSub(string Language)
		{
			return SubFolderWithin(INDEXFolder, Language);
		}

		public static string DATAFolderSub(string Language)
		{
			return SubFolderWithin(DATAFolder, Language);
		}

		/// <summary>
		/// Example: base "C:\app\INDEX" and name "english", with a folder "English" present, gives
		/// "C:\app\INDEX\English". The name "..\DATA" resolves to "C:\app\DATA" and throws. An
		/// empty name returns the base folder itself.
		/// </summary>
		private static string SubFolderWithin(string baseFolder, string name)
		{
			var combined = Path.Combine(baseFolder, name);
			// The index stores languages in lower case; on a case-sensitive file system find the folder ignoring case.
			if (!Directory.Exists(combined) && Directory.Exists(baseFolder))
				combined = Array.Find(Directory.GetDirectories(baseFolder), d => string.Equals(Path.GetFileName(d), name, StringComparison.OrdinalIgnoreCase)) ?? combined;
			// Trailing separators are trimmed so "C:\app\INDEX\" equals "C:\app\INDEX". The
			// separator appended in StartsWith keeps a sibling such as "C:\app\INDEXOLD" from
			// passing as inside.
			var root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			var full = Path.GetFullPath(combined).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			if (!string.Equals(full, root, StringComparison.OrdinalIgnoreCase) &&
				!full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("Language must name a folder inside " + baseFolder);
			return combined;
		}

		public static string DATAFolder
		{
			get
			{
				return Path.Combine(LocalApplicationData, "DATA");
			}
		}

		public static string PUBLISHFolder
		{
			get
			{
				var folder = Path.Combine(LocalApplicationData, "PUBLISH");

				if (!Directory.Exists(folder))
					Directory.CreateDirectory(folder);
				return folder;
			}
		}
		
		public static string BOOKMARKFolder
		{
			get
			{
				var folder = Path.Combine(LocalApplicationData, "BOOKMARKS");

				if (!Directory.Exists(folder))
					Directory.CreateDirectory(folder);
				return folder;
			}
		}

		public static string PUBLISHFolderSub(string Language)
		{
			return SubFolderWithin(PUBLISHFolder, Language);
		}
		
		/// <summary>
		/// Lies under the system temp folder, not the program root, and is not created here.
		/// </summary>
		public static string OkToDeleteFolder
		{
			get
			{
				return Path.Combine(Path.GetTempPath(), "OkToDelete");
			}
		}

		public static string CommonAppDataPathWithFile(string FileName)
		{
			return Path.Combine(LocalApplicationData, FileName);
		}

		/// <summary>
		/// A null or empty name does nothing; otherwise the folder is made under the root, with any
		/// missing parents.
		/// </summary>
		public static void EnsureFolderExists(string SubFolderName)
		{
			if (string.IsNullOrEmpty(SubFolderName))
				return;

			var folder = Path.Combine(LocalApplicationData, SubFolderName);

			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
		}

		public static void EnsureFolderExists(DirectoryInfo folder)
		{
			if (!Directory.Exists(folder.FullName))
			{
				Directory.CreateDirectory(folder.FullName);
			}
		}

		public static void EnsureDATAFolderExists(string SubFolderName)
		{
			if (string.IsNullOrEmpty(SubFolderName))
				return;

			var folder = Path.Combine(DATAFolder, SubFolderName);

			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
		}
		
		public static void EnsureINDEXFolderExists()
		{
			if (!Directory.Exists(INDEXFolder))
			{
				Directory.CreateDirectory(INDEXFolder);
			}
		}
		
		/// <summary>
		/// Creates the folder first so GetFiles cannot fail on a missing folder; only files
		/// directly inside are counted, not those in subfolders.
		/// </summary>
		public static bool ThereAreFiles(string SubFolderName)
		{
			EnsureFolderExists(SubFolderName);
			var path = Path.Combine(LocalApplicationData, SubFolderName);
			DirectoryInfo dir = new DirectoryInfo(path);
			return dir.GetFiles().Length > 0;
		}

		/// <summary>
		/// Unlike ThereAreFiles, this does not create the folder, so a missing folder makes
		/// GetFiles throw.
		/// </summary>
		public static bool HasAtLeastOneFile(string SubFolderName)
		{
			var path = Path.Combine(LocalApplicationData, SubFolderName);
			DirectoryInfo dir = new DirectoryInfo(path);
			return dir.GetFiles().Length > 0;
		}

		public static bool HasFile(string SubFolderName, string Filename)
		{
			var path = Path.Combine(LocalApplicationData, SubFolderName);
			path = Path.Combine(path, Filename);
			return File.Exists(path);
		}

		/// <summary>
		/// Deletes only files directly inside the folder; subfolders are left alone. A file that
		/// fails to delete is skipped so the rest are still tried.
		/// </summary>
		public static void DeleteFiles(string Folder)
		{
			var dir = new DirectoryInfo(Folder);

			foreach (FileInfo item in dir.GetFiles())
			{
				try
				{
					item.Delete();
				}
				catch
				{

				}

			}
		}
	}
}
