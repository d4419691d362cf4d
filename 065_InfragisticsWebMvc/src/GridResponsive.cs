using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Services;
using Infragistics.Web.Services;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Each property reads and writes a named entry through the base class helpers. A getter and
    /// its setter must use the same key string; if they differ, reads no longer see what writes
    /// stored.
    /// </summary>
    public class GridResponsive : GridInheritableFeature
    {
        public GridResponsive()
        {
            // Starts with an empty list so a new feature has a columnSettings entry before any
            // builder runs. The wrapper's ColumnSettings method replaces this list rather than
            // adding to it.
            this.ColumnSettings = new List<ResponsiveColumnSetting>();
            // Name has no setter, so this constructor is the only place in this class that writes
            // the "name" entry the getter reads.
            this.SetString("name", "Responsive");
        }

        /// <summary>
        /// The name of this feature.
        /// </summary>
        public override string Name
        {
            get
            {
                return this.GetString("name");
            }
        }

        /// <summary>
        /// The setting that forces the Grid to react on its container width change. By default it will NOT resize itself to the change of the container width.
        /// </summary>
        public Boolean? ReactOnContainerWidthChanges
        {
            get
            {
                return this.GetBool("reactOnContainerWidthChanges");
            }
            set
            {
                this.SetBool("reactOnContainerWidthChanges", value);
            }
        }

        /// <summary>
        /// The setting that forces the Grid to resize its width if it is smaller than the width you set for responsive mode.
        /// </summary>
        public Boolean? ForceResponsiveGridWidth
        {
            get
            {
                return this.GetBool("forceResponsiveGridWidth");
            }
            set
            {
                this.SetBool("forceResponsiveGridWidth", value);
            }
        }

        /// <summary>
        /// The setting that regulates how sensitive is the responsive behavior of the Grid according to the width of the device. The value should be either 1(the less sensitive) or 2(the most sensitive).
        /// The default value of the setting is 1.
        /// For example if you set the value to 2 and the Grid window is with width 1366(screen width), as soon as the window size gets smaller(width 1365), the Grid will switch to responsive mode, 
        /// then if you keep narrowing down the window of the Grid - as soon as it gets smaller than 1024(and so on), this will mean the Grid is in its small breakpoint. 
        /// With value 1 of the setting as soon as the width of the Grid'd container gets smaller than its default width, the Grid will switch in responsive mode 
        /// and then if you keep narrowing down the window of the Grid - as soon as it gets smaller than 768(and so on), this will mean the Grid is in its small breakpoint.
        /// </summary>
        public Int32? ResponsiveSensitivity
        {
            get
            {
                return this.GetInt("responsiveSensitivity");
            }
            set
            {
                // Stored as given. The documented values are 1 and 2, and nothing in this class
                // rejects other numbers, so callers must keep to that range.
                this.SetInt("responsiveSensitivity", value);
            }
        }

        /// <summary>
        /// The setting that configures how each of the respoinsive modes of the Grid should look and which lcolumns to show/hide. 
        /// The configurations are made with an object, that holds number key from 1 to 3 and an object. The number equals the number of the mode and that's why only 3 configurations can be made.
        /// The object that is the value has to include "name" setting - the value of the setting can be full if the whole configuration is made is columns or expanded - if the configurations are made in values; "hideSetting" setting - the value can be classname or columnKeys (whether the user hides columns by class name or columns' keys); "hideColumns" or "hideScreens"  depending of the value of "hideSetting" setting - if "className" is set, then "hideScreens" needs to be set with array (if more than one) of the classnames (to at least one) that should be hidden, if "columnKeys", then "hideColumns" needs to be declared, again, as an array of column keys.
        /// </summary>
        public ResponsiveSetting ResponsiveModes
        {
            get
            {
                return this.GetModel<ResponsiveSetting>("responsiveModes");
            }
            set
            {
                this.SetModel<ResponsiveSetting>("responsiveModes", value);
            }
        }

        /// <summary>
        /// The setting that forces the Grid to enter responsive mode. By default it will be true.
        /// </summary>
        public Boolean? EnableVerticalRendering
        {
            get
            {
                return this.GetBool("enableVerticalRendering");
            }
            set
            {
                this.SetBool("enableVerticalRendering", value);
            }
        }

        /// <summary>
        /// The setting that configures how the Grid should look in its small breakpoint. 
        /// The configurations are made with an object, that holds name, that equals the of the mode 
        /// and that row should be the value.
        /// The object has to include "name" setting  "hideSetting" setting - the value can be classname or columnKeys (whether the user hides columns by class name or columns' keys)
        /// , "hideColumns" or "hideScreens"  depending of the value of "hideSetting" setting - if "className" is set, then "hideScreens" needs to be set with array (if more than one) of the 
        /// classnames (to at least one) that should be hidden, if "columnKeys", then "hideColumns" needs to be declared, again, as an array of column keys.
        /// </summary>
        public ResponsiveSetting SingleColumnTemplate
        {
            get
            {
                return this.GetModel<ResponsiveSetting>("singleColumnTemplate");
            }
            set
            {
                this.SetModel<ResponsiveSetting>("singleColumnTemplate", value);
            }
        }

        /// <summary>
        /// The setting that if a well formatted text (the expected lenght needs to be in format 111px) is decleared, the Grid will switch from responsive mode
        /// to vertical rendering mode.
        /// </summary>
        public String WindowWidthToRenderVertically
        {
            get
            {
                return this.GetString("windowWidthToRenderVertically");
            }
            set
            {
                // Stored as given. The pixel format described above is not checked here, so a
                // value such as "480px" must already be in that form.
                this.SetString("windowWidthToRenderVertically", value);
            }
        }

        /// <summary>
        /// This setting allows you to configure the width for the Properies column, but only if it is rendered from the Grid options. Do not use it if you predefine your columns
        /// and not passing any to the Grid configuration options.
        /// This option is static and doesn't change with the size of the container. Both column widths can be set at the same time. 
        /// </summary>
        public String PropertiesColumnWidth
        {
            get
            {
                return this.GetString("propertiesColumnWidth");
            }
            set
            {
                this.SetString("propertiesColumnWidth", value);
            }
        }

        /// <summary>
        /// This setting allows you to configure the width for the Values column, but only if it is rendered from the Grid options. Do not use it if you predefine your columns
        /// and not passing any to the Grid configuration options.
        /// This option is static and doesn't change with the size of the container. Both column widths can be set at the same time. 
        /// *This setting can be overwritten by the setting AllowedColumnWidthPerType (if set). 
        /// </summary>
        public String ValuesColumnWidth
        {
            get
            {
                return this.GetString("valuesColumnWidth");
            }
            set
            {
                this.SetString("valuesColumnWidth", value);
            }
        }

        /// <summary>
        /// With this setting the user can configure and allow different width of the columns depending on their types.
        /// *This setting can overwrite the setting ValuesColumnWidth (if set)
        /// The value is an object where the setting name is equal a column type and for value - width in pixels.
        /// </summary>
        public ColumnWidths AllowedColumnWidthPerType
        {
            get
            {
                return this.GetModel<ColumnWidths>("allowedColumnWidthPerType");
            }
            set
            {
                this.SetModel<ColumnWidths>("allowedColumnWidthPerType", value);
            }
        }

        /// <summary>
        /// This setting allows the configuration of the default column templates depending on their types for the Reponsive Grid.
        /// </summary>
        public List<ResponsiveColumnSetting> ColumnSettings
        {
            get
            {
                return this.GetIEnumerable<List<ResponsiveColumnSetting>>("columnSettings");
            }
            set
            {
                this.SetIEnumerable<List<ResponsiveColumnSetting>>("columnSettings", value);
            }
        }

        /// <summary>
        /// This will be called on the server to enable this feature.
        /// </summary>
        /// <param name="queryString">The query string.</param>
        /// <param name="grid">The grid being served.</param>
        /// <param name="queryable">The query being transformed as data source.</param>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            // The cast uses "as", so queryable is null whenever the grid's DataSource is not an
            // IQueryable, and no exception is thrown here. This feature changes no query: it
            // passes the source on untouched. The out parameter still has to be assigned on every
            // path.
            queryable = grid.DataSource as IQueryable;
        }
    }

    /// <summary>
    /// Fluent builder over the single GridResponsive held in f. Each method writes one property on
    /// it and returns this so calls can chain. Calling a method again overwrites the earlier value.
    /// </summary>
    public class GridResponsiveWrapper : Infragistics.Web.Mvc.Framework.LocalizationFeatureWrapper<GridResponsive, GridResponsiveWrapper>
    {
        /// <summary>
        /// This setting allows the configuration of the default column templates depending on their types for the Reponsive Grid.
        /// </summary>
        public GridResponsiveWrapper ColumnSettings(Action<ResponsiveColumnSettingBuilder<ResponsiveColumnSetting>> builder)
        {
            var ColumnSettingBuilder = new ResponsiveColumnSettingBuilder<ResponsiveColumnSetting>();
            // The delegate runs before the assignment below. A null builder throws
            // NullReferenceException here and leaves the feature's column settings as they were.
            builder(ColumnSettingBuilder);

            // The list built by this call replaces the feature's ColumnSettings outright. Calling
            // ColumnSettings twice keeps only the second set, and the empty list from the
            // GridResponsive constructor is dropped.
            this.f.ColumnSettings = ColumnSettingBuilder.Settings;
            return this;
        }
        /// <summary>
        /// The setting that forces the Grid to react on its container width change. By default it will NOT resize itself to the change of the container width.
        /// </summary>
        public GridResponsiveWrapper ReactOnContainerWidthChanges(Boolean? react)
        {
            this.f.ReactOnContainerWidthChanges = react;
            return this;
        }

        /// <summary>
        /// The setting that forces the Grid to resize its width if it is smaller than the width you set for responsive mode.
        /// </summary>
        public GridResponsiveWrapper ForceResponsiveGridWidth(Boolean? responsiveGridWidth)
        {
            this.f.ForceResponsiveGridWidth = responsiveGridWidth;
            return this;
        }

        /// <summary>
        /// The setting that regulates how sensitive is the responsive behavior of the Grid according to the width of the device.
        /// </summary>
        public GridResponsiveWrapper ResponsiveSensitivity(Int32? sensitivity)
        {
            this.f.ResponsiveSensitivity = sensitivity;
            return this;
        }

        /// <summary>
        /// The setting that configures each of the respoinsive modes of the Grid.
        /// </summary>
        public GridResponsiveWrapper ResponsiveModes(Action<ResponsiveSettingWrapper> config)
        {
            var _ResponsiveSetting = new ResponsiveSettingWrapper();
            config(_ResponsiveSetting);
            // Replaces any earlier modes object; settings from a previous ResponsiveModes call are
            // not merged in.
            this.f.ResponsiveModes = _ResponsiveSetting.ResponsiveSetting;
            return this;
        }
        /// <summary>
        /// The setting that forces the Grid to enter responsive mode. By default it will be true.
        /// </summary>
        public GridResponsiveWrapper EnableVerticalRendering(Boolean? enable)
        {
            this.f.EnableVerticalRendering = enable;
            return this;
        }

        /// <summary>
        /// The setting that configures how the Grid should look in its small breakpoint.
        /// </summary>
        public GridResponsiveWrapper SingleColumnTemplate(Action<ResponsiveSettingWrapper> template)
        {
            var _ResponsiveSetting = new ResponsiveSettingWrapper();
            template(_ResponsiveSetting);

            // Same replace-not-merge rule as ResponsiveModes. SingleColumnTemplate and
            // ResponsiveModes are separate entries, so setting one leaves the other unchanged.
            this.f.SingleColumnTemplate = _ResponsiveSetting.ResponsiveSetting;
            return this;
        }

        /// <summary>
        /// The setting that if a well formatted text (the expected lenght needs to be in format 111px) is decleared, the Grid will switch from responsive mode
        /// to vertical rendering mode.
        /// </summary>
        public GridResponsiveWrapper WindowWidthToRenderVertically(String width)
        {
            this.f.WindowWidthToRenderVertically = width;
            return this;
        }

        /// <summary>
        /// This setting allows you to configure the width for the Properies column, but only if it is rendered from the Grid options. Do not use it if you predefine your columns
        /// and not passing any to the Grid configuration options.
        /// This option is static and doesn't change with the size of the container. Both column widths can be set at the same time. 
        /// </summary>
        public GridResponsiveWrapper PropertiesColumnWidth(String width)
        {
            this.f.PropertiesColumnWidth = width;
            return this;
        }

        /// <summary>
        /// This setting allows you to configure the width for the Values column, but only if it is rendered from the Grid options. Do not use it if you predefine your columns
        /// and not passing any to the Grid configuration options.
        /// This option is static and doesn't change with the size of the container. Both column widths can be set at the same time. 
        /// *This setting can be overwritten by the setting AllowedColumnWidthPerType (if set). 
        /// </summary>
        public GridResponsiveWrapper ValuesColumnWidth(String width)
        {
            this.f.ValuesColumnWidth = width;
            return this;
        }

        /// <summary>
        /// With this setting the user can configure and allow different width of the columns depending on their types.
        /// </summary>
        public GridResponsiveWrapper AllowedColumnWidthPerType(Action<ColumnWidthsWrapper> config)
        {
            var _ColumnWidths = new ColumnWidthsWrapper();
            config(_ColumnWidths);

            // Replaces the whole per-type width object. It is stored apart from ValuesColumnWidth,
            // so setting one never clears the other.
            this.f.AllowedColumnWidthPerType = _ColumnWidths.ColumnWidths;
            return this;
        }

        /// <summary>
        /// Sets the client side events for this feature.
        /// </summary>
        /// <param name="clientEvents">The client events.</param>
        /// <returns></returns>
        public GridResponsiveWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            // Assigns the whole dictionary, replacing any dictionary passed earlier through this
            // method.
            this.f.ClientEvents = clientEvents;
            return this;
        }

        /// <summary>
        /// Adds a client side event to this feature.
        /// </summary>
        /// <param name="eventName">The event name.</param>
        /// <param name="eventHandler">The event handler.</param>
        /// <returns></returns>
        public GridResponsiveWrapper AddClientEvent(string eventName, string eventHandler)
        {
            this.f.AddClientEvent(eventName, eventHandler);
            return this;
        }
        /// <summary>
        /// An underlying feature object.
        /// </summary>
        public GridResponsive GridResponsive
        {
            get
            {
                // Returns the same feature object the methods above change, so later builder calls
                // still affect what this returned.
                return this.f;
            }
        }

        /// <summary>
        /// This setting allows a feature to inherit options from it's source if it is enabled in the grid's panel.
        /// </summary>
        /// <param name="inherit">True or false to inherit or always create a new feature.</param>
        /// <returns></returns>
        public GridResponsiveWrapper Inherit(Boolean? inherit)
        {
            this.f.Inherit = inherit;
            return this;
        }
    }

    /// <summary>
    /// Three independent optional entries, each under its own key. Nothing here ties hidden,
    /// template and formatter together, so any mix of them may be set.
    /// </summary>
    public class ResponsiveColumnConfiguration : ModelBase
    {
        /// <summary>
        /// The setting that indicates if the column with this configuration should be hidden in the Grid if it is a part of.
        /// </summary>
        public Boolean? Hidden
        {
            get
            {
                return this.GetBool("hidden");
            }
            set
            {
                this.SetBool("hidden", value);
            }
        }

        /// <summary>
        /// The setting that allows a column to change its default rendering in the responsive Grid with a template–this is the template that the user will be associated with the column.
        /// </summary>
        public String Template
        {
            get
            {
                return this.GetString("template");
            }
            set
            {
                this.SetString("template", value);
            }
        }

        /// <summary>
        /// The setting that allows a column to change its default rendering in the responsive Grid with a formatter–this is the formatter that the user will be associated with the column.
        /// </summary>
        public String Formatter
        {
            get
            {
                return this.GetString("formatter");
            }
            set
            {
                this.SetString("formatter", value);
            }
        }
    }

    public class ResponsiveColumnConfigurationWrapper
    {
        /// <summary>
        /// One configuration object per wrapper, created with it. Every method changes this same
        /// instance, and the property below returns it by reference. Calls made after reading the
        /// property therefore still show up in what was read.
        /// </summary>
        ResponsiveColumnConfiguration r = new ResponsiveColumnConfiguration();

        /// <summary>
        /// The setting that indicates if the column with this configuration should be hidden in the Grid if it is a part of.
        /// </summary>
        public ResponsiveColumnConfigurationWrapper Hidden(Boolean? hidden)
        {
            this.r.Hidden = hidden;
            return this;
        }

        /// <summary>
        /// The setting that allows a column to change its default rendering in the responsive Grid with a template–this is the template that the user will be associated with the column.
        /// </summary>
        public ResponsiveColumnConfigurationWrapper Template(String template)
        {
            this.r.Template = template;
            return this;
        }

        /// <summary>
        /// The setting that allows a column to change its default rendering in the responsive Grid with a formatter–this is the formatter that the user will be associated with the column.
        /// </summary>
        public ResponsiveColumnConfigurationWrapper Formatter(String formatter)
        {
            this.r.Formatter = formatter;
            return this;
        }

        /// <summary>
        /// Returns the instance the methods above fill in, not a snapshot of it.
        /// </summary>
        public ResponsiveColumnConfiguration ResponsiveColumnConfiguration
        {
            get
            {
                return this.r;
            }
        }
    }

    public class ResponsiveColumnSetting : ColumnSetting
    {
        public ResponsiveColumnSetting()
        {
            // Sets the classes entry at construction so each new column setting carries it from
            // the start. A caller may overwrite it through Classes.
            this.Classes = String.Empty;
        }

        public string Classes
        {
            get
            {
                return this.GetString("classes");
            }
            set
            {
                this.SetString("classes", value);
            }
        }

        /// <summary>
        /// Uses the same ResponsiveSetting model as ResponsiveModes and SingleColumnTemplate, so
        /// one shape of configuration serves the feature and each column.
        /// </summary>
        public ResponsiveSetting Configuration
        {
            get
            {
                return this.GetModel<ResponsiveSetting>("configuration");
            }
            set
            {
                this.SetModel<ResponsiveSetting>("configuration", value);
            }
        }
    }
}
