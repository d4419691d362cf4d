/*
 * Runs the standard print start, but when it throws a Win32Exception it cancels the job instead of
 * letting the exception escape. It keeps the exception so the caller can read it later through
 * PrintException.
 */
namespace Infragistics.Win.Printing
{
    using System;
    using System.Drawing.Printing;
	
	
	
    internal class ExtendedPrintController : StandardPrintController
    {
        private System.Exception printException;

        public System.Exception PrintException
        {
            get { return printException; }
        }

        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            try
            {
                base.OnStartPrint(document, e);
            }
            catch (System.ComponentModel.Win32Exception exc)
            {
                e.Cancel = true;

                this.printException = exc;
            }
        }

        public ExtendedPrintController() : base()
        {
        }
    }
}
