/*
 * Shared key store for financial series. Axis names and the open, high, low, close and volume
 * member paths are plain strings. The negative brush goes through SetBrush, and category styling
 * and transition-in behaviour are a camelized enum plus two nullable flags.
 */
namespace Infragistics.Web.Mvc
{

    public abstract class FinancialSeriesModel : SeriesModel
    {
		/// <summary>
		/// Read through GetJSLiteral and written through SetBrush, matching the other brush
		/// properties.
		/// </summary>
		public string NegativeBrush
		{
			get
			{
				return GetJSLiteral("negativeBrush");
			}
			set
			{
				SetBrush("negativeBrush", value);
			}
		}
		public string XAxis
		{
			get
			{
				return GetString("xAxis");
			}
			set
			{
				SetString("xAxis", value);
			}
		}
		public string YAxis
		{
			get
			{
				return GetString("yAxis");
			}
			set
			{
				SetString("yAxis", value);
			}
		}
		/// <summary>
		/// The five member paths each use their own string key, so setting one leaves the others
		/// unchanged.
		/// </summary>
		public string OpenMemberPath
		{
			get
			{
				return GetString("openMemberPath");
			}
			set
			{
				SetString("openMemberPath", value);
			}
		}
		public string HighMemberPath
		{
			get
			{
				return GetString("highMemberPath");
			}
			set
			{
				SetString("highMemberPath", value);
			}
		}
		public string LowMemberPath
		{
			get
			{
				return GetString("lowMemberPath");
			}
			set
			{
				SetString("lowMemberPath", value);
			}
		}
		public string CloseMemberPath
		{
			get
			{
				return GetString("closeMemberPath");
			}
			set
			{
				SetString("closeMemberPath", value);
			}
		}
		public string VolumeMemberPath
		{
			get
			{
				return GetString("volumeMemberPath");
			}
			set
			{
				SetString("volumeMemberPath", value);
			}
		}
		public bool? IsCustomCategoryStyleAllowed
		{
			get
			{
				return GetBool("isCustomCategoryStyleAllowed");
			}
			set
			{
				SetBool("isCustomCategoryStyleAllowed", value);
			}
		}
		/// <summary>
		/// The transition mode is written as a camelized enum string. Whether transitions are
		/// enabled is the separate boolean key just below.
		/// </summary>
		public CategoryTransitionInMode? TransitionInMode
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.CategoryTransitionInMode>("transitionInMode");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.CategoryTransitionInMode>("transitionInMode", value);}
		}
		public bool? IsTransitionInEnabled
		{
			get
			{
				return GetBool("isTransitionInEnabled");
			}
			set
			{
				SetBool("isTransitionInEnabled", value);
			}
		}
    }
}
