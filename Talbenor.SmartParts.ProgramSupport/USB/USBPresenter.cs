/*
 * Runs the copy-to-USB dialog. When the view is ready, it wires one BackgroundWorker and the
 * CopyFolders progress event, then fills the view with the detected drives. Next starts the
 * worker, which copies the local application data folder to the chosen drive, writes the autorun
 * files and changes the copied configuration. Progress from the copy passes through the worker to
 * the view. Cancel sets both the worker's and the copier's stop flags. On completion the buttons
 * are re-enabled and an error or success message is shown.
 */
using System;
using Talbenor.CommonUI.CAB;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Services;
using System.ComponentModel;
using Talbenor.Domain.Files;
using System.Windows.Forms;
using Talbenor.SmartParts.ProgramSupport.USB.DiskInfo;
using System.IO;


namespace Talbenor.SmartParts.ProgramSupport.USB
{
    public class USBPresenter : Presenter<IUSB>
    {
        BackgroundWorker bw = new BackgroundWorker();
        CopyFolders copyFolders = new CopyFolders();

     

        /// <summary>
        /// Handlers are attached here, so a second call would attach them again and every event
        /// would be handled twice.
        /// </summary>
        public override void OnViewReady()
        {
            try
            {
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
                copyFolders.OnFileCopied += new EventHandler<Common.Events.StatusMessageArgs>(OnFileCopied);
                // Required for the ReportProgress calls below, which otherwise throw
                // InvalidOperationException.
                bw.WorkerReportsProgress = true;
                bw.WorkerSupportsCancellation = true;
                View.SetUSB(GetUSB());
            }
            catch (Exception ex)
            {
                View.ShowMessage(ex.Message, true);
                View.Close();
            }
        }

        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            View.ReportProgress(e.ProgressPercentage, (string)e.UserState);
        }

        private DiskCollection GetUSB()
        {
            DiskCollection disks = new DiskCollection();
            disks.Load();
            return disks;
        }

       

        /// <summary>
        /// A cancelled run leaves Result unset, so the buttons come back but no message is shown.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            View.EnableButtons();
            if (e.Error != null)
            {
                View.ShowMessage(e.Error.Message, true);
            }
            else if (e.Result is bool && (bool)e.Result)
            {
                View.ShowMessage("Complete\n\nYou can now use the USB stick on another computer.", false);
                View.Close();
            }
            
        }


        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            copyFolders.CopyFolder(FolderHelper.LocalApplicationData, View.DriveLetter, true);
            // A stopped copy writes no start files and no config, and its result is not true, so
            // it is not reported as complete.
            if (bw.CancellationPending) return;
            //Create on-the-fly files needed in the USB stick root folder.
            CreateUSBControlFiles.Create(View.DriveLetter);
            AlterConfigForUSB.Alter(View.DriveLetter, View.AllowInternet);
            // A cancel that arrives after the copy has returned still lets the files and config be
            // written and the run be reported complete. Only the "Finished!" progress text is
            // skipped.
            if (!bw.CancellationPending)
            {
                bw.ReportProgress(0, "Finished!");
            }
            e.Result = true;
        }

        void OnFileCopied(object sender, Common.Events.StatusMessageArgs e)
        {
            bw.ReportProgress(e.PercentDone, e.Message);
        }

        [CommandHandler(USBConstants.Cancel)]
        public void OnCancel(object sender, EventArgs e)
        {
            bw.ReportProgress(0, "Cancelled by user");
            bw.CancelAsync();
            copyFolders.Cancel = true;
            // The buttons return before the worker has stopped, so OnNext waits while the worker
            // is still busy.
            View.EnableButtons();

        }

        [CommandHandler(USBConstants.Next)]
        public void OnNext(object sender, EventArgs e)
        {
            try
            {
                // RunWorkerAsync throws while a run is in progress. DoEvents keeps messages
                // flowing so the running work and its completion event can finish.
                while (bw.IsBusy)
                    System.Windows.Forms.Application.DoEvents();
                //Launch the process to build the USB bible
                View.DisableButtons();
                // A Stop before this run must not stop it.
                copyFolders.Cancel = false;
                bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                View.ShowMessage(ex.Message, true);
                View.Close();
            }
        }


       


    }
}
