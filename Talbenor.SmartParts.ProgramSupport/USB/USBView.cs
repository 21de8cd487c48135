/*
 * User control that lets the user pick a drive and start or stop the USB operation that its
 * USBPresenter runs. On load the view registers itself with the presenter and wires Start/Stop to
 * the presenter's Next and Cancel commands. The presenter then drives the view through IUSB, which
 * it uses to fill the drive list, toggle the buttons, report progress and show messages.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Talbenor.CommonUI.Error;
using Microsoft.Practices.ObjectBuilder;
using DevExpress.XtraEditors;

namespace Talbenor.SmartParts.ProgramSupport.USB
{
     [SmartPart]
    public partial class USBView : DevExpress.XtraEditors.XtraUserControl, IUSB
    {

        USBPresenter _USBPresenter;
        
        #region Constructor

        public USBView()
        {
            InitializeComponent();
        }        
        #endregion

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch { }
        }

        /// <summary>
        /// The view must be assigned before OnViewReady, because the presenter may call back into
        /// the view, for example SetUSB, during that call.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            USBPresenter.View = this;
            USBPresenter.OnViewReady();
            
            WireUpCommands();
        }

        private void WireUpCommands()
        {
            USBPresenter.WorkItem.Commands.Get(USBConstants.Next).AddInvoker(btnNext, "Click");
            USBPresenter.WorkItem.Commands.Get(USBConstants.Cancel).AddInvoker(btnCancel, "Click");
            

        }

        [CreateNew]
        public USBPresenter USBPresenter
        {
            get { return _USBPresenter; }
            set { _USBPresenter = value; }
        }
        #region IUSB Members

        public void Close()
        {
            FindForm().Close();
        }

        public void DisableButtons()
        {
            btnNext.Enabled = false;
            btnCancel.Enabled = true;

        }

        public void EnableButtons()
        {
            btnNext.Enabled = true;
            btnCancel.Enabled = false;
        }

        public void ShowMessage(string message, bool HideControls)
        {
            // lblInfo allows HTML strings, so the b tags show the heading in bold. With
            // HideControls true, the whole bottom panel of inputs and buttons is disabled.
            lblInfo.Text = "<b>MESSAGE</b>\n\n" + message;
            pnlControls.Enabled = !HideControls;
        }



        public bool AllowInternet
        {
            get
            {
                // The checkbox states the opposite of this property. It starts checked, so by
                // default this returns false.
                return !chkBlockInternet.Checked;
            }
        }

        public string DriveLetter
        {
            get
            {
                // The lookup's ValueMember is Name, so this returns the chosen drive's Name. After
                // SetUSB there is always a value, at worst "C:".
                return cboDrives.EditValue.ToString();
            }
        }

        public void ReportProgress(int percentage, string message)
        {
            lblFile.Text = message;
        }

        public void SetUSB(DiskInfo.DiskCollection Drives)
        {

            bsDrives.DataSource = Drives;
            cboDrives.Properties.ForceInitialize();
            // Every drive whose description contains "removable" in any case is selected in turn,
            // so with several removable drives the last one listed stays selected.
            foreach (DiskInfo.LogicalDriveInfo drive in Drives)
                if (drive.Description.ToLower().Contains("removable"))
                    cboDrives.EditValue = drive.Name;
            if (cboDrives.EditValue == null)
            {
                // The fallback applies only if no value was already selected. The message keeps
                // the controls enabled so the user can still pick a drive by hand.
                cboDrives.EditValue = "C:";
                ShowMessage("These doesn't appear to be any USB thumbdrives inserted. Please insert one and try again.\n\nIf there is one, choose it from the list on this form.", false);
            }

        }
        #endregion

    }
}
