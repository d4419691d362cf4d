/*
 * Renders a list view as a root element whose inner HTML is a single ul. That ul holds the nested
 * chain of child-layout ul elements, followed by the template li elements. After the element, a
 * script assigns the serialized data to a global variable named "<ID>_data". The Resource name
 * lists each feature, so the matching client scripts can be requested.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewRenderer : MobileRendererBase
    {
		#region Constructors

        public ListViewRenderer() { }

        public ListViewRenderer(HtmlHelper helper, IListViewModel model) 
        :base(helper, model as MobileModelBase)
        {
            this.Model = model;
        } 

        #endregion

		#region Public Properties

        /// <summary>
        /// Feature names are appended in Features order, so LoadOnDemand followed by Sorting gives
        /// "igmList.LoadOnDemand.Sorting".
        /// </summary>
        public override string Resource
        {
            get
            {
                StringBuilder resourceSet = new StringBuilder("igmList");

                foreach (ListViewFeature feature in Model.Features)
                {
                    resourceSet.Append(".");
                    resourceSet.Append(feature.Name);
                }

                return resourceSet.ToString();
            }
        }
        public IListViewModel Model { get; set; }

        private ListViewModel List
        {
            get
            {
                return Model as ListViewModel;
            }
        }

        #endregion

		#region Private Methods

        /// <summary>
        /// Replaces Model before rendering, so later calls on this renderer also use the new model.
        /// </summary>
        public string Render(IListViewModel model)
        {
            this.Model = model;
            return Render();
        }

        protected override string RoleName
        {
            get { return "iglistview"; }
        }

        protected override void BeforeRenderingElement(TagBuilder tag)
        {
            base.BeforeRenderingElement(tag);

            TagBuilder ul = new TagBuilder("ul");

            // RenderChild assigns ul.InnerHtml outright while RenderTemplates appends to it, so
            // the child must be rendered first or the templates would be overwritten.
            RenderChild(Model.ChildLayout, ul);
            RenderTemplates(Model, ul);

            // Replaces any inner HTML the base call may have set on the tag.
            tag.InnerHtml = ul.ToString(TagRenderMode.Normal);
        }
        /// <summary>
        /// Recurses down the ChildLayout chain and stops at the first layout with an empty Key.
        /// Each level gets its own ul, with the deeper layout placed before that level's templates.
        /// </summary>
        private void RenderChild(IListViewChildLayoutModel childList, TagBuilder tag)
        {
            if (!string.IsNullOrEmpty(childList.Key))
            {
                TagBuilder childElem = new TagBuilder("li");
                TagBuilder childLayout = new TagBuilder("ul");

                childLayout.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", "childLayout");
                // childList must be a ListViewChildLayoutModel, since that type supplies the HTML
                // attributes.
                childLayout.MergeAttributes((childList as ListViewChildLayoutModel).ToHtmlAttributes());

                RenderChild(childList.ChildLayout, childLayout);
                RenderTemplates(childList, childLayout);

                childElem.InnerHtml = childLayout.ToString(TagRenderMode.Normal);

                tag.InnerHtml = childElem.ToString(TagRenderMode.Normal);
            }
        }
        private void RenderTemplates(IListViewModel list, TagBuilder ul)
        {
			if (!string.IsNullOrEmpty(list.ItemTemplate))
			{
                TagBuilder listTemplate = new TagBuilder("li");
                listTemplate.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", "itemTemplate");
				listTemplate.InnerHtml = list.ItemTemplate;

                ul.InnerHtml += listTemplate.ToString(TagRenderMode.Normal);
			}

			if (!string.IsNullOrEmpty(list.ItemDetailsTemplate))
			{
                TagBuilder detailsTemplate = new TagBuilder("li");
                detailsTemplate.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", "detailsTemplate");
				detailsTemplate.InnerHtml = list.ItemDetailsTemplate;

                ul.InnerHtml += detailsTemplate.ToString(TagRenderMode.Normal);
			}

			// Only features that implement ITemplateFeature add markup, and it is appended after
			// the item and details templates.
			foreach (ListViewFeature feature in list.Features)
			{
				if (feature is ITemplateFeature)
				{
					((ITemplateFeature)feature).RenderTemplates(ul);
				}
			}
        }
        protected override void AfterRenderedElement(StringBuilder builder)
        {
            base.AfterRenderedElement(builder);

            // Requires Model to be a ListViewModel; no script is written when DataView is null.
            var list = (ListViewModel)this.Model;

            if (list.DataView != null)
            {
                var data = list.DataView.Data;
                // Raising MaxJsonLength lifts the serializer's default size cap so large data sets
                // can be serialized; nesting deeper than 100 levels still throws.
                var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue, RecursionLimit = 100 };

                builder.Append("\r\n");
                builder.Append("<script type=\"text/javascript\">");
                builder.Append("var " + Model.ID + "_data = ");
                builder.Append(serializer.Serialize(data));
                builder.Append(";");
                builder.Append("</script>");
            }
        }

		#endregion        
    }
}
