/*
 * Prepares the local folders when the module loads, and empties OkToDeleteFolder when the
 * application shuts down. Unless FolderHelper reports web use, Load creates the local application
 * data folder, then DATA, INDEX and OkToDeleteFolder.
 */
using System;
using System.IO;
using Talbenor.Domain.Files;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Talbenor.Domain
{

	public class ModuleInitiator : ModuleInit
	{
		public override void Load()
		{
			// Any exception is swallowed, so the module still loads, but the folders after the
			// failing step are not created.
			try
			{
				InsureFoldersExist();
			}
			catch
			{ }
		}

		#region Insure Initial Folders are Created
		private static void InsureFoldersExist()
		{
			if (!FolderHelper.IsWebBased)
			{
				if (!Directory.Exists(FolderHelper.LocalApplicationData))
				{
					Directory.CreateDirectory(FolderHelper.LocalApplicationData);
				}

				FolderHelper.EnsureFolderExists("DATA");
				
				FolderHelper.EnsureFolderExists("INDEX");
				
				FolderHelper.EnsureFolderExists(FolderHelper.OkToDeleteFolder);
			}
		}
		#endregion


		#region Cleanup

		/// <summary>
		/// Runs on the UI thread when the shutdown topic is published. Each file is deleted on its
		/// own, so a file that cannot be deleted does not stop the rest.
		/// </summary>
		[EventSubscription("event://SystemEvents.ApplicationShuttingDown", ThreadOption = ThreadOption.UserInterface)]
		public void OnAppShutDown(object s, EventArgs e)
		{
			DirectoryInfo di = new DirectoryInfo(FolderHelper.OkToDeleteFolder);
			var files = di.GetFiles();
			foreach (System.IO.FileInfo file in files)
			{
				try
				{
					file.Delete();
				}
				catch
				{ }
			}
		}

		#endregion

	}
}
