/*
 * Abstract axis model with nullable gap and overlap doubles and a nullable clustering-mode flag,
 * inherited by CategoryAngleAxisModel and CategoryYAxisModel, each option under its own camelCase
 * key.
 */
using System;
using Newtonsoft.Json;

using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json.Linq;
using Infragistics.Web.Mvc;


namespace Infragistics.Web.Mvc
{
	public abstract class CategoryAxisBaseModel : AxisModel
	{

		public Nullable<double> Gap {
			get
			{
				return this.GetDouble("gap");
			}
			set {
				this.SetDouble("gap", value);
			}
		}
		public Nullable<double> Overlap {
			get
			{
				return this.GetDouble("overlap");
			}
			set {
				this.SetDouble("overlap", value);
			}
		}
		public Nullable<bool> UseClusteringMode {
			get
			{
				return this.GetBool("useClusteringMode");
			}
			set {
				this.SetBool("useClusteringMode", value);
			}
		}

    }
}
