/*
 * Area series model adding a nullable enum for unknown-value plotting, written with
 * SetCamelizedStringEnum and read with GetStringEnum under one key.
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
	public class AreaSeriesModel : HorizontalAnchoredCategorySeriesModel
	{

		public Nullable<UnknownValuePlotting> UnknownValuePlotting {
			get
			{
				return this.GetStringEnum<UnknownValuePlotting>("unknownValuePlotting");
			}
			set {
				this.SetCamelizedStringEnum<UnknownValuePlotting>("unknownValuePlotting", value);
			}
		}

    }
}
