using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Application context used by the AppStylingDesigner when specifying the -run command line arg.
	/// </summary>
	public class AppStylingDesignerApplicationContext : System.Windows.Forms.ApplicationContext 
	{
        #region Constructor
        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="form"></param>
		public AppStylingDesignerApplicationContext(System.Windows.Forms.Form form) : base(form)
		{
		}
		#endregion Constructor
    }
}
