/*
 * Renders an igListView model as jQuery Mobile markup: a wrapper element containing a ul, hidden
 * li entries for nested child layouts and item or details templates, and inline scripts after the
 * element. BeforeRenderingElement walks the root list and each keyed child layout, filling two
 * shared hashtables along the way: template selectors keyed by layout key, and fixed client events
 * keyed by layout key. AfterRenderedElement reads those tables to write scripts that move template
 * HTML into jqmData and extend widget options. It therefore depends on BeforeRenderingElement
 * having run first on the same instance. Resource builds a dotted resource name from the distinct
 * feature names of the whole layout tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Web.Mvc;
using System.Web;

using System.Web.Script.Serialization;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// A component for rendering a ListViewModel.
	/// </summary>
  public class ListViewRenderer : MobileRendererBase
  {
    #region ctor
    /// <summary>
    /// Maps a layout key (empty string for the root list) to a List&lt;Pair&gt; of (jQuery selector
    /// script, option name). RenderTemplates fills it and AfterRenderedElement consumes it.
    /// </summary>
    private Hashtable _templateSelectors;
    /// <summary>
    /// Maps a layout key to a Hashtable from feature name (empty string for the list's own events)
    /// to that source's fixed client events. Hashtable.Add throws if the same layout key is added
    /// twice.
    /// </summary>
    private Hashtable _clientEvents;

    /// <summary>
    /// Initializes an instance of the ListViewRenderer.
    /// </summary>
    public ListViewRenderer()
    {
      _templateSelectors = new Hashtable();
      _clientEvents = new Hashtable();
    }

    /// <summary>
    /// Initializes an instance of the ListViewRenderer with a specific HtmlHelper and model.
    /// </summary>
    /// <param name="helper">An instance of the HtmlHelper.</param>
    /// <param name="model">An instance of the ListViewModel.</param>
    public ListViewRenderer(HtmlHelper helper, IListViewModel model)
      : base(helper, model as MobileModelBase)
    {
      this.Model = model;
      _templateSelectors = new Hashtable();
      _clientEvents = new Hashtable();
    }
    #endregion ctor

    /// <summary>
    /// Returns the path to the resources which might be needed on server side for the current LIstView render tree.
    /// </summary>
    public override string Resource
    {
      get
      {
        // Appends ".Name" once per distinct feature. For example, a child layout and a root that
        // both use LoadOnDemand give "igmList.LoadOnDemand", not the name twice.
        StringBuilder res = new StringBuilder("igmList");
        List<string> features = new List<string>();
        // Child-layout feature names are gathered before the root's, so they come first in the
        // resulting string.
        this.GetFeatures(features, this.Model.ChildLayout);
        foreach ( ListViewFeature feature in this.Model.Features )
        {
          if ( !features.Contains(feature.Name) )
            features.Add(feature.Name);
        }
        foreach ( string f in features )
        {
          res.Append(".");
          res.Append(f);
        }
        return res.ToString();
      }
    }

    /// <summary>
    /// Recurses down the child-layout chain. It stops at a null child or one with a null or empty
    /// Key, so an unkeyed layout also hides every layout beneath it.
    /// </summary>
    private void GetFeatures(List<string> features, IListViewChildLayoutModel child)
    {
      if ( child == null || string.IsNullOrEmpty(child.Key) )
        return;
      foreach ( ListViewFeature feature in (child as ListViewModel).Features )
      {
        if ( !features.Contains(feature.Name) )
          features.Add(feature.Name);
      }
      this.GetFeatures(features, child.ChildLayout);
    }

    /// <summary>
    /// Gets or sets the ListViewModel instance to use for rendering.
    /// </summary>
    public IListViewModel Model { get; set; }

    /// <summary>
    /// Yields null when Model is an IListViewModel that is not a ListViewModel.
    /// </summary>
    private ListViewModel List
    {
      get
      {
        return this.Model as ListViewModel;
      }
    }

    /// <summary>
    /// Renders the passed in ListViewModel.
    /// </summary>
    /// <param name="model"></param>
    /// <returns>The string markup.</returns>
    public string Render(IListViewModel model)
    {
      // Replaces whatever model the constructor received, then delegates to the parameterless
      // Render.
      this.Model = model;
      return this.Render();
    }

    /// <summary>
    /// The jQueryMobile widget name rendered by the ListViewRenderer.
    /// </summary>
    protected override string RoleName
    {
      get
      {
        return "iglistview";
      }
    }

    #region jQueryMobile markup

    /// <summary>
    /// Renders the inner markup of the widget and its templates.
    /// </summary>
    /// <param name="tag">The TagBuilder instance.</param>
    protected override void BeforeRenderingElement(TagBuilder tag)
    {
      base.BeforeRenderingElement(tag);

      TagBuilder ul = new TagBuilder("ul");
      // Root events are registered under the empty-string key.
      this.AddEvents(this.List);

      // RenderChild assigns ul.InnerHtml while RenderTemplates appends with +=, so templates must
      // be rendered after the child layout or they would be overwritten.
      this.RenderChild(Model.ChildLayout, ul);

      this.RenderTemplates(this.Model, ul);

      tag.InnerHtml = ul.ToString(TagRenderMode.Normal);
    }

    /// <summary>
    /// Renders nothing for a null or empty Key. Otherwise it wraps the child in a hidden li, which
    /// replaces any existing content of tag. It recurses before rendering templates for the same
    /// overwrite reason as at the root.
    /// </summary>
    private void RenderChild(IListViewChildLayoutModel childList, TagBuilder tag)
    {
      if (childList.Key != null && childList.Key != "")
      {
        TagBuilder li = new TagBuilder("li");
        this.AddEvents(childList);
        li.MergeAttribute("style", "display:none;");
        TagBuilder container = new TagBuilder("ul");
        // Marks the nested ul so the widget can find it; the attribute name is "data-" followed by
        // the jQuery Mobile namespace and "role".
        container.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", "childLayout");
        // The child layout's own options become HTML attributes on the nested ul.
        container.MergeAttributes((childList as ListViewChildLayoutModel).ToHtmlAttributes());

        this.RenderChild(childList.ChildLayout, container);

        this.RenderTemplates(childList, container);

        li.InnerHtml = container.ToString(TagRenderMode.Normal);
        tag.InnerHtml = li.ToString(TagRenderMode.Normal);
      }
    }

    private void AddEvents(IListViewModel list)
    {
      // Child layouts are keyed by their Key, and the root by the empty string, matching the keys
      // RenderTemplates uses.
      string listKey = list is IListViewChildLayoutModel ? (list as IListViewChildLayoutModel).Key : string.Empty;

      Hashtable listEvents = new Hashtable();
      // The list's own events go under the "" entry and each feature's under its Name. Two
      // features with the same Name would make Add throw.
      if ((list as MobileModelWidgetBase).FixedClientEvents != null && (list as MobileModelWidgetBase).FixedClientEvents.Keys.Count > 0)
        listEvents.Add("", (list as MobileModelWidgetBase).FixedClientEvents);
      foreach (ListViewFeature feature in list.Features)
      {
        if (feature.FixedClientEvents != null && feature.FixedClientEvents.Keys.Count > 0)
          listEvents.Add(feature.Name, feature.FixedClientEvents);
      }

      // Layouts with no event sources are left out, so the generated script has no empty branch
      // for them.
      if (listEvents.Count > 0)
        _clientEvents.Add(listKey, listEvents);
    }

    private void RenderTemplates(IListViewModel list, TagBuilder ul)
    {
      string key = "";
      if (list is IListViewChildLayoutModel)
        key = (list as IListViewChildLayoutModel).Key;

      // Always anchored on the root list's ID, even for child layouts. For example, ID "list1" and
      // key "orders" give $('#list1').find(":jqmData(key='orders')"), while the root uses
      // $('#list1').children().eq(0), its first ul.
      string selector = "$('#" + this.List.ID + "')";
      if (!string.IsNullOrEmpty(key))
        selector += ".find(\":jqmData(key='" + key + "')\")";
      else
        selector += ".children().eq(0)";

      List<Pair> selectors = new List<Pair>();

      // When both an inline template and a container selector are set, the inline template wins
      // and the selector is ignored.
      if (!string.IsNullOrEmpty(list.ItemTemplate) || !string.IsNullOrEmpty(list.ItemTemplateContainerSelector))
      {
        Pair p;
        if (!string.IsNullOrEmpty(list.ItemTemplate))
        {
          TagBuilder li = new TagBuilder("li");
          li.MergeAttribute("style", "display:none;");

          li.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", "itemTemplate");
          li.InnerHtml = list.ItemTemplate;

          ul.InnerHtml += li.ToString(TagRenderMode.Normal);

          string itemTemplateSelector = selector;
          itemTemplateSelector += ".find(\":jqmData(role='itemTemplate')\")";

          p = new Pair(itemTemplateSelector, "itemTemplate");
        }
        else
        {
          // The container element is only referenced here; the later script copies its HTML and
          // then removes it from the page.
          p = new Pair("$('" + list.ItemTemplateContainerSelector + "')", "itemTemplate");
        }

        selectors.Add(p);
      }

      if (!string.IsNullOrEmpty(list.ItemDetailsTemplate) || !string.IsNullOrEmpty(list.ItemDetailsTemplateContainerSelector))
      {
        Pair p;

        if (!string.IsNullOrEmpty(list.ItemDetailsTemplate))
        {
          TagBuilder li = new TagBuilder("li");
          li.MergeAttribute("style", "display:none;");

          li.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", "detailsTemplate");
          li.InnerHtml = list.ItemDetailsTemplate;

          ul.InnerHtml += li.ToString(TagRenderMode.Normal);

          string detailsTemplateSelector = selector;
          detailsTemplateSelector += ".find(\":jqmData(role='detailsTemplate')\")";

          p = new Pair(detailsTemplateSelector, "itemDetailsTemplate");
        }
        else
        {
          p = new Pair("$('" + list.ItemDetailsTemplateContainerSelector + "')", "itemDetailsTemplate");
        }

        selectors.Add(p);
      }

      // Features implementing ITemplateFeature write their own template markup into ul and may
      // return a selector Pair; a null return adds nothing.
      foreach (ListViewFeature feature in list.Features)
      {
        if (feature is ITemplateFeature)
        {
          object o = ((ITemplateFeature)feature).RenderTemplates(ul, selector);
          if (o != null)
          {
            Pair p = o as Pair;
            selectors.Add(p);
          }
        }
      }
      
      // Only layouts that produced selectors are stored.
      if (selectors.Count > 0)
        this._templateSelectors.Add(key, selectors);
    }

    /// <summary>
    /// Renders the needed scripts for declaratively passed templates.
    /// </summary>
    /// <param name="builder">The StringBuilder for the rendered output.</param>
    protected override void AfterRenderedElement(StringBuilder builder)
    {
      base.AfterRenderedElement(builder);

      // Embeds the already-computed data as a global variable named after the list ID, for example
      // "var list1_data = [...];". The raised MaxJsonLength and RecursionLimit let large or deeply
      // nested data serialize.
      if (((ListViewModel)this.Model).DataView != null)
      {
        JavaScriptSerializer serializer = new JavaScriptSerializer();
        serializer.MaxJsonLength = int.MaxValue;
        serializer.RecursionLimit = 100;
        builder.Append("\r\n");
        builder.Append("<script type=\"text/javascript\">");
        builder.Append("var " + Model.ID + "_data = ");
        builder.Append(serializer.Serialize(((ListViewModel)this.Model).DataView.Data));
        builder.Append(";");
        builder.Append("</script>");
      }

      // For each stored template, the script copies the source element's HTML into jqmData on the
      // target layout under the option name. It then removes the source element so the template
      // does not stay in the page as markup. This only happens when the element has HTML.
      if (_templateSelectors.Count > 0)
      {
        builder.Append("\r\n");
        builder.Append("<script type=\"text/javascript\">");

        foreach ( DictionaryEntry de in this._templateSelectors )
        {
          string key = de.Key as string;
          List<Pair> selectors = de.Value as List<Pair>;

          // Rebuilds the same key-based find used in RenderTemplates so the jqmData lands on the
          // matching child layout element rather than the root.
          string childLayoutSelector = "";
          if (!string.IsNullOrEmpty(key))
            childLayoutSelector = ".find(\":jqmData(key='" + key + "')\")";

          foreach (Pair selector in selectors)
          {
            string selectorScript = selector.First as string;
            string roleName = selector.Second as string;
            
            builder.Append("\r\nif( $(" + selectorScript + ").html()) {");
            builder.Append("\r\n\t$('#" + this.List.ID + "')" + childLayoutSelector + ".jqmData('" + @roleName + "', $(" + selectorScript + ").html());");

            builder.Append("\r\n\t" + selectorScript + ".remove();");
            builder.Append("}");
          }
        }
        builder.Append("</script>");
      }

      // Writes one document-level handler for '_igListViewHtmlEvents' that acts only when the
      // event's element id equals this list's ID. Inside, each stored layout becomes a branch: "if
      // (!key)" for the root, or "if (key === 'k')" for a child.
      if (this._clientEvents.Count > 0)
      {
        builder.Append( "\r\n" );
        builder.Append( "<script type='text/javascript'>\r\n" );
        builder.Append( "$(document).bind('_igListViewHtmlEvents', function (evnt, args) {\r\n" );
        builder.Append( "\tif (args.element && args.element[0] && args.element[0].id === '" + List.ID + "') {\r\n" );
        builder.Append( "\t\tvar options = args.options, features = options.features, key = options.key;\r\n" );
        foreach ( DictionaryEntry item in this._clientEvents )
        {
          string key = item.Key as string;
          if ( string.IsNullOrEmpty( key ) )
            builder.Append( "\t\tif (!key) {\r\n" );
          else
            builder.Append( "\t\tif (key === '" + key + "') {\r\n" );
          Hashtable features = item.Value as Hashtable;
          foreach ( DictionaryEntry feature in features )
          {
            string name = feature.Key as string;
            Dictionary<string, string> evnts = feature.Value as Dictionary<string, string>;
            // An empty name means the events belong to the list itself and are merged into
            // args.options. Keys are written unquoted and values raw as JavaScript, each followed
            // by a comma. For example, {itemRendered: onItem} yields "$.extend(args.options,
            // {itemRendered:onItem,});".
            if ( string.IsNullOrEmpty( name ) )
            {
              builder.Append( "\t\t\t$.extend(args.options, {" );
              foreach ( KeyValuePair<string, string> evnt in evnts )
              {
                builder.Append( evnt.Key + ":" + evnt.Value + "," );
              }
              builder.Append( "});\r\n" );
            }
            else
            {
              // For a named feature, the script scans options.features for the entry whose name
              // matches and extends only that entry. If the feature is absent on the client,
              // nothing is merged. The feature name is also used inside a JavaScript variable
              // name.
              builder.Append( "\t\t\tvar " + name + "_feature;\r\n" );
              builder.Append( "\t\t\tfor (var x = 0; features && x < features.length; ++x) {\r\n" );
              builder.Append( "\t\t\t\tif (features[x].name === '" + name + "') {\r\n" );
              builder.Append( "\t\t\t\t\t" + name + "_feature = features[x]; break;\r\n" );
              builder.Append( "\t\t\t\t}\r\n" );
              builder.Append( "\t\t\t}\r\n" );
              builder.Append( "\t\t\tif (" + name + "_feature) {\r\n" );
              builder.Append( "\t\t\t\t$.extend(" + name + "_feature, {" );
              foreach ( KeyValuePair<string, string> evnt in evnts )
              {
                builder.Append( evnt.Key + ":" + evnt.Value + "," );
              }
              builder.Append( "});\r\n" );
              builder.Append( "\t\t\t}\r\n" );
            }
          }
          builder.Append( "\t\t}\r\n" );
        }
        builder.Append( "\t}\r\n" );
        builder.Append( "});\r\n" );
        builder.Append( "</script>\r\n" );
      }
    }
    #endregion jQueryMobile markup
  }
}
