/*
 * Shows the book reader in a workspace and reuses it. The first call builds the view, gives its
 * presenter the workspace, and shows it, as a tab with a translated title and book image if the
 * workspace is a tab workspace. Later calls only activate it. Any exception is reported, not
 * thrown.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Talbenor.CommonUI.Error;
using CABDevExpress.Workspaces;
using Talbenor.Domain.Translator;
using CABDevExpress.SmartPartInfos;
using System.Threading;
using Talbenor.Resources;

namespace Talbenor.SmartParts.Book.BookViewer
{
	public class BookViewWorkItem : WorkItem
	{
		BookView view;

		/// <summary>
		/// Shows the specified workspace.
		/// </summary>
		/// <param name="Workspace">The workspace.</param>
		public void Show(IWorkspace Workspace)
		{
			try
			{
				if (view == null)
				{
					view = Items.AddNew<BookView>();

					// The presenter uses this workspace to bring the reader forward when a book is
					// chosen, so it is set before the view is shown.
					view.Presenter.Workspace = Workspace;

					if (Workspace is XtraTabWorkspace)
					{
						XtraTabSmartPartInfo xtraSmartPartInfo = new XtraTabSmartPartInfo();
						xtraSmartPartInfo.Text =  Translator.Get("Book Reader", Thread.CurrentThread.CurrentUICulture);
						xtraSmartPartInfo.Image = ImagesAndIcons.Book;
						xtraSmartPartInfo.Tooltip = "Book Reader";

						Workspace.Show(view, xtraSmartPartInfo);
					}
					else
					{
						Workspace.Show(view);
					}
				}
				else
				{
					foreach (object o in Workspace.SmartParts)
					{
						if (o == view)
						{
							Workspace.Activate(o);
						}
					}
				}
			}
			catch (Exception exception)
			{
				ReportError.Show("Unhandled Exception", exception);
			}
		}
	}
}
