namespace Infragistics.Win.Printing
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Threading;
    using System.Windows.Forms;


    using Infragistics.Win.AppStyling;

    using Infragistics.Win.Misc;
    using Infragistics.Win.AppStyling.Runtime;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// Extends the standard print controller to prompt a status dialog during a print job.
    /// </summary>
    internal class UltraStatusPrintController : PrintController
    {
        #region Private/Internal Vars

        /// <summary>
        /// The wrapped controller. Every override delegates to it and keeps the status dialog in
        /// step.
        /// </summary>
        private PrintController printController;

        private int pageNumber;
        private string documentName;

        private UltraStatusPrintDialog dialog;
        private Thread dialogThread;

        private Point dialogCenter = Point.Empty;

        /// <summary>
        /// Set on the dialog thread when the dialog closes with a Cancel result. The print thread
        /// reads it through IsPrintCancelled.
        /// </summary>
        private bool dialogCancelled = false;
        /// <summary>
        /// Means the job is ending or has ended, not that the user cancelled. It is volatile
        /// because the print thread and the dialog thread both read it.
        /// </summary>
        private volatile bool printCancelled;

        private object syncObject = new object();

        private string dialogTitle;

        private Exception printException;

        private string styleLibraryName = string.Empty;
        private string styleSetName = string.Empty;
        private bool useAppStyling = true;

        #endregion // Private/Internal Vars

        #region Constructor
        public UltraStatusPrintController(PrintController printController) : this(printController, null)
        {
        }
        public UltraStatusPrintController(PrintController printController, string dialogTitle)
        {
            if (printController == null)
            {
                // A controller is required, since every override forwards to it.
                throw new ArgumentNullException();
            }

            this.printController = printController;
            this.dialogTitle = dialogTitle;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Reports only the user's cancel from the dialog, not printCancelled.
        /// </summary>
        private bool IsPrintCancelled
        {
            get
            {
                return this.dialogCancelled;
            }
        }

        internal Point DialogCenter
        {
            get
            {
                return this.dialogCenter;
            }
            set
            {
                this.dialogCenter = value;
            }
        }


        internal Exception PrintException
        {
            get
            {
                return this.printException;
            }
        }

        internal string StyleLibraryName
        {
            get
            {
                return this.styleLibraryName;
            }
            set
            {
                this.styleLibraryName = value;

                // Pushed to the dialog only if one exists at this moment. Otherwise it is only
                // stored.
                if (this.dialog != null)
                {
                    this.dialog.StyleLibraryName = this.styleLibraryName;
                }
            }
        }

        internal string StyleSetName
        {
            get
            {
                return this.styleSetName;
            }
            set
            {
                this.styleSetName = value;

                if (this.dialog != null)
                {
                    this.dialog.StyleSetName = this.styleSetName;
                }
            }
        }

        internal bool UseAppStyling
        {
            get
            {
                return this.useAppStyling;
            }
            set
            {
                this.useAppStyling = value;

                if (this.dialog != null)
                {
                    this.dialog.UseAppStyling = this.useAppStyling;
                }
            }
        }
        #endregion Properties

        #region Methods
        private void CreateBackgroundThread()
        {
            // For performance reasons we now display the dialog on a background thread. However if
            // we pass a modal dialog to the Form.ShowDialog method and the Form.Visible property was
            // true, then no quit message is sent and the messages sent to the form and child controls
            // are pumped normally. However, what this means is that you shouldn't cancel the dialog 
            // unless the call returned. This is a problem since we now wait until printing is done to 
            // end the dialog which means that when the dialog is cancelled, that is exactly what happens.
            // One solution would be to subclass the dialog and don't cancel. Or we could also forego
            // the ShowDialog call and just call Application.Run.
            if (SystemInformation.UserInteractive)
            {
                // No dialog thread is started in a non-interactive session. The dialog then stays
                // null and page updates are skipped.
                lock (this.syncObject)
                {
                    // Reset so the new thread will build the dialog. StopBackgroundThread left
                    // this true at the end of the last job.
                    this.printCancelled = false;

                    this.dialogThread = new Thread(new ThreadStart(this.StartPrintStatusDialog));
                    // Windows Forms UI needs a single-threaded apartment.
                    this.dialogThread.SetApartmentState(ApartmentState.STA);
                    this.dialogThread.Start();
                }
            }
        }

        private void StopBackgroundThread()
        {
            Thread thread = null;

            lock (this.syncObject)
            {
                // Set first so that a dialog thread waiting for the lock sees it and skips
                // creating the dialog.
                this.printCancelled = true;

                if (this.dialogThread != null)
                {
                    // notify the thread
                    Form dlg = this.dialog;

                    if (dlg != null)
                    {
                        // Just in case the thread hadn't finished initializing the dialog
                        // we'll check to see if the handle has been created first. Basically
                        // the hiccup was that if the document printed quickly then it was
                        // being disposed of before getting a chance to initialize.
                        if (dlg.IsHandleCreated)
                        {
                            // Now that we are pumping the message and pulling
                            // internal state, we should avoid interacting with
                            // the dialog when it has disposed or is in the 
                            // process of disposing.
                            //
                            if (false == dlg.Disposing && false == dlg.IsDisposed)
                                dlg.BeginInvoke(new MethodInvoker(dlg.Close));
                        }
                        else
                        {
                            // The handle does not exist yet, so there is no message queue to post
                            // to.
                            dlg.Close();
                        }

                        this.dialog = null;
                    }

                    thread = this.dialogThread;

                    this.dialogThread = null;
                }
            }

            if (thread != null && thread.IsAlive)
            {
                thread.Join();
            }
        }

        private void UpdateBackgroundThreadInfo()
        {
            // A quick check without the lock once the job is ending.
            if (this.printCancelled)
                return;

            lock (this.syncObject)
            {
                UltraStatusPrintDialog dlg = this.dialog;

                // Since printing is on the main app thread, the close of the dialog
                // won't notify us of the printController.printCancelled flag so we'll
                // have to check to see if the dialog is still visible. (it normally is not
                // but when the print document's status is queried a message will be 
                // run internally in the framework and in turn the user will be able
                // to change the visible state of the dialog by access the modal nature
                // of the dialog)
                //
                // In Win7 at least I could not use InvokeRequired to filter this since
                // the form isn't created via begininvoke. Therefore, we'll check the 
                // visible property before using begininvoke.
                //
                if (dlg != null && dlg.Visible && dlg.IsHandleCreated && 
                    // Now that we are pumping the message and pulling
                    // internal state, we should avoid interacting with
                    // the dialog when it has disposed or is in the 
                    // process of disposing.
                    //
                    false == dlg.Disposing && false == dlg.IsDisposed)
                {
                    // We cannot change the state of a control by direct cross-threading. 
                    // So we will pass a message to them thread and let it do it.
                    // I had changed this to use invoke but then found that some
                    // apps like yahoo messenger would pump a message in response
                    // to the print preview call and a deadlock would ensue.
                    //
                    dlg.BeginInvoke(new UltraStatusPrintDialog.InitializePrintDialogDelegate(dlg.Initialize), new object[] { this.pageNumber, this.documentName });
                }
            }
        }
        #endregion // Methods

        #region Background Thread
        /// <summary>
        /// Method that displays the message box.
        /// </summary>
        private void StartPrintStatusDialog()
        {
            // Skips all dialog work if the job ended before this thread ran.
            if (this.printCancelled)
                return;

            Monitor.Enter(this.syncObject);

            UltraStatusPrintDialog dlg = null;

            try
            {
                // Checked again under the lock, because StopBackgroundThread may have run between
                // the first check and Monitor.Enter.
                if (false == this.printCancelled)
                {
                    Point pt = this.dialogCenter;

                    dlg = new UltraStatusPrintDialog();
                    dlg.TopMost = true;

                    // Hook the closed event so when the dialog is closed, we'll exit the
                    // message queue.
                    dlg.Closed += new EventHandler(OnStatusDialogClosed);

                    if (this.dialogTitle != null)
                        dlg.Text = this.dialogTitle;

                    // if a point has been specified place the message box at a certain position
                    if (false == pt.IsEmpty)
                    {
                        dlg.StartPosition = FormStartPosition.Manual;
                        Size size = dlg.Size;
                        // Centers the form on the point. With a center of (500,400) and a size of
                        // 300x100, the location is (350,350).
                        dlg.Location = new Point(pt.X - (size.Width / 2), pt.Y - (size.Height / 2));
                    }

                    dlg.Visible = true;
                    // Published under the lock, so StopBackgroundThread sees either null or a
                    // dialog that is already set up.
                    this.dialog = dlg;
                }
            }
            finally
            {
                Monitor.Exit(this.syncObject);

                // Note this is outside of the sync block since we were
                // previously blocking the main thread
            }

            if (dlg == null)
                return;

            // Call this instead of the dialog's show method.
            //
            Application.Run(dlg);
            // Disposed on the thread that created it, after its message loop ends.
            dlg.Dispose();
        }

        private void OnStatusDialogClosed(object sender, EventArgs e)
        {
            System.Windows.Forms.Form dlg = sender as Form;
            dlg.Closed -= new EventHandler(this.OnStatusDialogClosed);

            // Only a Cancel result counts as the user cancelling. The Cancel button carries
            // DialogResult.Cancel.
            this.dialogCancelled = dlg.DialogResult == DialogResult.Cancel;
        }
        #endregion Background Thread

        #region Base Overrides
        public override bool IsPreview
        {
            get { return this.printController.IsPreview; }
        }
        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            try
            {
                base.OnStartPrint(document, e);
                // Per-job state is reset before the inner controller starts.
                this.pageNumber = 0;
                this.dialogCancelled = false;

                this.printController.OnStartPrint(document, e);

                // if the printing wasn't cancelled, create the background thread
                if (false == e.Cancel)
                {
                    // Captured once per job and shown with every page update.
                    this.documentName = document.DocumentName;

                    CreateBackgroundThread();
                }
            }
            catch (System.ComponentModel.Win32Exception exc)
            {
                // Printer errors raised as Win32Exception cancel the job instead of propagating.
                // The caller reads them from PrintException.
                e.Cancel = true;

                this.printException = exc;
            }
        }

        public override System.Drawing.Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            // Incremented before the dialog update, so the first page shows as 1.
            this.pageNumber++;

            base.OnStartPage(document, e);

            UpdateBackgroundThreadInfo();

            try
            {
                return this.printController.OnStartPage(document, e);
            }
            finally
            {
                // If the user had cancelled the dialog we should inform
                // the standard controller to cancel printing
                //
                // See comments in Standard Print Controller for more info.
                //
                if (this.IsPrintCancelled)
                    e.Cancel = true;
            }
        }

        #region PrintController overrides

            #region OnEndPage
        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            this.printController.OnEndPage(document, e);

            // See comments in Standard Print Controller for more info.
            //
            if(this.IsPrintCancelled)
                e.Cancel = true;

            base.OnEndPage(document, e);
        }
            #endregion  //OnEndPage

            #region OnEndPrint
        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
            try
            {
                this.printController.OnEndPrint(document, e);
            
                if (this.IsPrintCancelled)
                    e.Cancel = true;
            }
            finally
            {
                // dismiss the dialog and release the thread
                StopBackgroundThread();
            }

            base.OnEndPrint(document, e);
        }
            #endregion  //OnEndPrint

        #endregion  //PrintController overrides
        #endregion // Base Overrides

    }
}
