/*
 * Recursively copies a source folder into a destination by creating a folder of the same name
 * under it and copying its files and subfolders there. OnFileCopied is raised with each file or
 * subfolder name just before that item is copied. Cancel is checked only when a folder is entered.
 * Setting it stops further folders, but the files of the current folder still copy.
 */
using System;
using System.IO;
using Talbenor.Common.Events;

namespace Talbenor.Domain.Files
{
	public class CopyFolders
	{

		#region Properites

		private bool _cancel = false;
		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}

		public event EventHandler<StatusMessageArgs> OnFileCopied;

		#endregion


		#region Routines

		public void CopyFolder(string sourceFolderPath, string destinationFolderPath, bool overwrite)
		{
			if (Directory.Exists(sourceFolderPath))
			{
				if (Cancel) return;

				// For example, source C:\a\Books with destination D:\x targets D:\x\Books. If that
				// folder exists and overwrite is false, this throws. Otherwise existing files are
				// replaced.
				if (Directory.Exists(destinationFolderPath + "\\" + new DirectoryInfo(sourceFolderPath).Name) && !overwrite)
					throw new Exception("Sorry, but the folder " + destinationFolderPath + " already exists.");

				if (!Directory.Exists(destinationFolderPath + "\\" + new DirectoryInfo(sourceFolderPath).Name))
					Directory.CreateDirectory(destinationFolderPath + "\\" + new DirectoryInfo(sourceFolderPath).Name);

				foreach (FileInfo file in new DirectoryInfo(sourceFolderPath).GetFiles())
				{
					if (OnFileCopied != null) OnFileCopied(this, new StatusMessageArgs(file.Name));
					file.CopyTo(destinationFolderPath + "\\" + new DirectoryInfo(sourceFolderPath).Name + "\\" + file.Name, overwrite);
				}

				foreach (DirectoryInfo subFolder in new DirectoryInfo(sourceFolderPath).GetDirectories())
				{
					if (OnFileCopied != null) OnFileCopied(this, new StatusMessageArgs(subFolder.Name));
					// The new target folder becomes the destination, so Sub lands at
					// D:\x\Books\Sub.
					CopyFolder(subFolder.FullName, destinationFolderPath + "\\" + new DirectoryInfo(sourceFolderPath).Name, overwrite);
				}
			}
			else
			{
				throw new Exception("Sorry, source folder " + sourceFolderPath + " doesn't exist.");
			}
		}

		#endregion
	}

}
