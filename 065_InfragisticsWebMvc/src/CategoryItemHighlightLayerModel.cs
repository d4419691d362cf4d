/*
 * Item highlight layer model holding two nullable flags, a nullable highlight-type enum and a
 * nullable band width, all stored under camelCase keys through the base helpers.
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
	public class CategoryItemHighlightLayerModel : AnnotationLayerModel
	{

		public Nullable<bool> UseInterpolation {
			get
			{
				return this.GetBool("useInterpolation");
			}
			set {
				this.SetBool("useInterpolation", value);
			}
		}


		/// <summary>
		/// The enum is keyed as highlightType, written by SetCamelizedStringEnum and read by
		/// GetStringEnum.
		/// </summary>
		public Nullable<CategoryItemHighlightType> HighlightType {
			get
			{
				return this.GetStringEnum<CategoryItemHighlightType>("highlightType");
			}
			set {
				this.SetCamelizedStringEnum<CategoryItemHighlightType>("highlightType", value);
			}
		}
		/// <summary>
		/// Uses the same key name as the category highlight layer's band width.
		/// </summary>
		public Nullable<double> BandHighlightWidth {
			get
			{
				return this.GetDouble("bandHighlightWidth");
			}
			set {
				this.SetDouble("bandHighlightWidth", value);
			}
		}
		public Nullable<bool> SkipUnknownValues {
			get
			{
				return this.GetBool("skipUnknownValues");
			}
			set {
				this.SetBool("skipUnknownValues", value);
			}
		}

    }
}
