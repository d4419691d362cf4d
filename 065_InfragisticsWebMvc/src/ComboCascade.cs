using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Infragistics.Web.Mvc;
using System.Web.Configuration;
using System.Linq.Expressions;


namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Describes one option source for a cascading combo. The data can be given inline through
    /// DataSource or fetched from DataSourceUrl. ValueKey and TextKey name the item fields used for
    /// each option's value and its displayed text.
    /// </summary>
    public class ComboCascadingDataSource
    {
        public object DataSource { get; set; }
        public string DataSourceKey { get; set; }
        public string ValueKey { get; set; }
        public string TextKey { get; set; }
        public string DataSourceUrl { get; set; }
    }

	//Adapts the ComboModel class to expose its model in a manner appropriate
	//to the markup pattern.  Under typical 'option' usage, while the ComboModel
	//class will store all the options associated with the editor, the sub-models
	//are also required to be exposed through properties also.
    public class ComboCascadingSettings
    {
        private ComboModel _model;
        internal ComboCascadingSettings( ComboModel model )
        {
            this._model = model;
        }

        /// <summary>
        /// This gives the wrapper and its internal callers the shared ComboModel. Every property
        /// below reads and writes through it, so the combo's options have a single owner.
        /// </summary>
        internal ComboModel Model
        {
            get
            {
                return _model;
            }
        }

        public string ParentComboID
        {
            get
            {
                return _model.GetStringOption("parentCombo");
            }
            set
            {
                // The value is stored as a combo option under "parentCombo", so it travels with
                // the rest of the combo's options rather than in this adapter.
                _model.AddOption("parentCombo", value);
            }
        }

        public string ParentComboKey
        {
            get
            {
                return _model.GetStringOption("parentComboKey");
            }
            set
            {
                _model.AddOption("parentComboKey", value);
            }
        }

        public List<ComboCascadingDataSource> CascadingDataSources
        {
            get
            {
                // The list is passed through by reference to the model, and no copy is taken.
                // Changes made to the returned list after assignment are visible to the combo.
                return _model.CascadingDataSources;
            }
            set
            {
                _model.CascadingDataSources = value;
            }
        }
    }

	//Provides a 'fluent interface' API to facilitate the creation of these
	//sub-models in markup
	public class ComboCascadingSettingsWrapper
	{
        /// <summary>
        /// The wrapper edits the settings object it is given and does not copy it. Each chained
        /// call therefore changes the combo's model immediately.
        /// </summary>
        internal ComboCascadingSettingsWrapper( ComboCascadingSettings model )
        {
            this.Model = model;
        }

        internal ComboCascadingSettings Model { get; set; }

        public ComboCascadingSettingsWrapper ParentComboID( string id )
        {
            Model.ParentComboID = id;
            return this;
        }

        public ComboCascadingSettingsWrapper ParentComboKey( string key )
        {
            Model.ParentComboKey = key;
            return this;
        }

        public ComboCascadingSettingsWrapper CascadingDataSources( List<ComboCascadingDataSource> dataSources )
        {
            // The caller's list reference is stored as is. A null list is passed through to the
            // model unchanged.
            Model.CascadingDataSources = dataSources;
            return this;
        }
	}

    /// <summary>
    /// The Filtering object defines the configuration options for filtering Ignite UI for ASP.NET MVC Tree Grid component.
    /// </summary>
    public class FilteringTreeGridDataSourceSetting : ModelBase
    {
        #region FilteringTreeGridDataSourceSetting Constructor
        public FilteringTreeGridDataSourceSetting()
        {
        }
        #endregion FilteringTreeGridDataSourceSetting Constructor

        #region FilteringTreeGridDataSourceSetting Properties
        /// <summary>
        /// Specifies the starting hierarchical level for searching/filtering records.
        /// </summary>
        public int? FromLevel
        {
            get
            {
                // This returns null when "fromLevel" has not been set, which leaves the choice of
                // starting level to the grid.
                return GetInt("fromLevel");
            }
            set
            {
                SetInt("fromLevel", value);
            }
        }

        /// <summary>
        /// Specifies the ending hierarchical level for searching/filtering records.
        /// </summary>
        public int? ToLevel
        {
            get
            {
                return GetInt("toLevel");
            }
            set
            {
                SetInt("toLevel", value);
            }
        }

        /// <summary>
        /// Specifies the flag indicating whether all occurrences of a record in its hierarchies are displayed on search/filtering.
        /// </summary>
        public Boolean? ShowHierarchicalData
        {
            get
            {
                return GetBool("showHierarchicalData");
            }
            set
            {
                SetBool("showHierarchicalData", value);
            }
        }
        #endregion FilteringTreeGridDataSourceSetting Properties
    }

    /// <summary>
    /// This builder inherits the setting properties but never uses its own copy of them. Only the
    /// separate settings field reaches the caller, so values assigned directly to the builder's
    /// FromLevel or ToLevel are never read by Filtering.
    /// </summary>
    public class FilteringTreeGridDataSourceSettingBuilder<T> : FilteringTreeGridDataSourceSetting where T : class
    {
        public FilteringTreeGridDataSourceSetting Settings
        {
            get { return this.settings; }
        }

        public FilteringTreeGridDataSourceSettingWrapper FilteringTreeGridDataSourceSetting()
        {
            FilteringTreeGridDataSourceSettingWrapper filteringTreeGridDataSourceSettingWrapper = new FilteringTreeGridDataSourceSettingWrapper();
            // The builder adopts the new wrapper's setting object by reference, so later chained
            // calls on the returned wrapper show up in Settings. Calling this method twice
            // discards everything set through the first wrapper.
            this.settings = filteringTreeGridDataSourceSettingWrapper.Setting;
            return filteringTreeGridDataSourceSettingWrapper;
        }

        private FilteringTreeGridDataSourceSetting settings = new FilteringTreeGridDataSourceSetting();
    }

    public class FilteringTreeGridDataSourceSettingWrapper
    {
        public FilteringTreeGridDataSourceSetting Setting
        {
            get { return this.filteringSetting; }
        }

        ///<summary>
        ///Specifies the starting hierarchical level for searching/filtering records.
        ///</summary>
        public FilteringTreeGridDataSourceSettingWrapper FromLevel( int fromLevel )
        {
            // The int is widened to int? here, so a value set through the wrapper is never null.
            // Levels below or above any bound are passed on without being checked.
            this.filteringSetting.FromLevel = fromLevel;
            return this;
        }

        ///<summary>
        ///Specifies the ending hierarchical level for searching/filtering records.
        ///</summary>
        public FilteringTreeGridDataSourceSettingWrapper ToLevel( int toLevel )
        {
            this.filteringSetting.ToLevel = toLevel;
            return this;
        }

        ///<summary>
        ///Specifies the flag indicating whether all occurrences of a record in its hierarchies are displayed on search/filtering.
        ///</summary>
        public FilteringTreeGridDataSourceSettingWrapper ShowHierarchicalData( bool showHierarchicalData )
        {
            // Once this is called, the flag is always stored explicitly, even when it is false,
            // instead of being left unset.
            this.filteringSetting.ShowHierarchicalData = showHierarchicalData;
            return this;
        }

        private FilteringTreeGridDataSourceSetting filteringSetting = new FilteringTreeGridDataSourceSetting();
    }

    /// <summary>
    /// The Sorting object defines the configuration options for sorting Ignite UI for ASP.NET MVC Tree Grid component.
    /// </summary>
    public class SortingTreeGridDataSourceSetting : ModelBase
    {
        #region SortingTreeGridDataSourceSetting Constructor
        public SortingTreeGridDataSourceSetting()
        {
        }
        #endregion SortingTreeGridDataSourceSetting Constructor

        #region SortingTreeGridDataSourceSetting Properties
        /// <summary>
        /// Specifies the starting hierarchical level for sorting records.
        /// </summary>
        public int? FromLevel
        {
            get
            {
                return GetInt("fromLevel");
            }
            set
            {
                SetInt("fromLevel", value);
            }
        }

        /// <summary>
        /// Specifies the ending hierarchical level for sorting records.
        /// </summary>
        public int? ToLevel
        {
            get
            {
                return GetInt("toLevel");
            }
            set
            {
                SetInt("toLevel", value);
            }
        }
        #endregion SortingTreeGridDataSourceSetting Properties
    }

    /// <summary>
    /// Values set through the inherited properties of this builder are ignored in the same way;
    /// Sorting reads only the settings field.
    /// </summary>
    public class SortingTreeGridDataSourceSettingBuilder<T> : SortingTreeGridDataSourceSetting where T : class
    {
        public SortingTreeGridDataSourceSetting Settings
        {
            get { return this.settings; }
        }

        public SortingTreeGridDataSourceSettingWrapper SortingTreeGridDataSourceSetting()
        {
            SortingTreeGridDataSourceSettingWrapper sortingTreeGridDataSourceSettingWrapper = new SortingTreeGridDataSourceSettingWrapper();
            // Sorting uses the same reference hand-off as filtering. Only the wrapper from the
            // last call is kept, and options set on an earlier wrapper are lost.
            this.settings = sortingTreeGridDataSourceSettingWrapper.Setting;
            return sortingTreeGridDataSourceSettingWrapper;
        }

        private SortingTreeGridDataSourceSetting settings = new SortingTreeGridDataSourceSetting();
    }

    public class SortingTreeGridDataSourceSettingWrapper
    {
        public SortingTreeGridDataSourceSetting Setting
        {
            get { return this.sortingSetting; }
        }

        ///<summary>
        ///Specifies the starting hierarchical level for sorting records.
        ///</summary>
        public SortingTreeGridDataSourceSettingWrapper FromLevel( int fromLevel )
        {
            this.sortingSetting.FromLevel = fromLevel;
            return this;
        }

        ///<summary>
        ///Specifies the ending hierarchical level for sorting records.
        ///</summary>
        public SortingTreeGridDataSourceSettingWrapper ToLevel( int toLevel )
        {
            this.sortingSetting.ToLevel = toLevel;
            return this;
        }

        private SortingTreeGridDataSourceSetting sortingSetting = new SortingTreeGridDataSourceSetting();
    }

    /// <summary>
    /// Represents the options for per-level data filtering and sorting
    /// </summary>
    public class TreeGridDataSourceSetting : ModelBase
    {
        /// <summary>
        /// Configuration options for grid filtering per-level
        /// </summary>
        public FilteringTreeGridDataSourceSetting Filtering
        {
            get
            {
                return GetModel<FilteringTreeGridDataSourceSetting>("filtering");
            }
            set
            {
                SetModel<FilteringTreeGridDataSourceSetting>("filtering", value);
            }
        }
        /// <summary>
        /// Configuration options for grid sorting per-level
        /// </summary>
        public SortingTreeGridDataSourceSetting Sorting
        {
            get
            {
                return GetModel<SortingTreeGridDataSourceSetting>("sorting");
            }
            set
            {
                SetModel<SortingTreeGridDataSourceSetting>("sorting", value);
            }
        }
    }

    /// <summary>
    /// This builder's inherited Filtering and Sorting are likewise separate from the settings field
    /// that Settings returns.
    /// </summary>
    public class TreeGridDataSourceSettingBuilder<T> : TreeGridDataSourceSetting where T : class
    {
        public TreeGridDataSourceSetting Settings
        {
            get { return this.settings; }
        }

        public TreeGridDataSourceSettingWrapper TreeGridDataSourceSetting()
        {
            TreeGridDataSourceSettingWrapper treeGridDataSourceSettingWrapper = new TreeGridDataSourceSettingWrapper();
            // The setting object is shared with the returned wrapper, not copied. Filtering and
            // Sorting calls on that wrapper therefore land in Settings.
            this.settings = treeGridDataSourceSettingWrapper.Setting;
            return treeGridDataSourceSettingWrapper;
        }

        private TreeGridDataSourceSetting settings = new TreeGridDataSourceSetting();
    }

    public class TreeGridDataSourceSettingWrapper
    {
        public TreeGridDataSourceSetting Setting
        {
            get { return this.treeGridSetting; }
        }

        /// <summary>
        /// Configuration options for grid filtering per-level
        /// </summary>
        public TreeGridDataSourceSettingWrapper Filtering( Action<FilteringTreeGridDataSourceSettingBuilder<FilteringTreeGridDataSourceSetting>> builder )
        {
            FilteringTreeGridDataSourceSettingBuilder<FilteringTreeGridDataSourceSetting> filteringBuilder = new FilteringTreeGridDataSourceSettingBuilder<FilteringTreeGridDataSourceSetting>();
            // Filtering applies only what the builder callback chose. The callback runs before
            // Settings is read, so a FilteringTreeGridDataSourceSetting() call inside it replaces
            // the builder's default instance. If the callback never calls it, an empty setting
            // object is still stored under "filtering".
            builder.Invoke( filteringBuilder );
            this.treeGridSetting.Filtering = filteringBuilder.Settings;
            return this;
        }

        /// <summary>
        /// Configuration options for grid sorting per-level
        /// </summary>
        public TreeGridDataSourceSettingWrapper Sorting( Action<SortingTreeGridDataSourceSettingBuilder<SortingTreeGridDataSourceSetting>> builder )
        {
            SortingTreeGridDataSourceSettingBuilder<SortingTreeGridDataSourceSetting> sortingBuilder = new SortingTreeGridDataSourceSettingBuilder<SortingTreeGridDataSourceSetting>();
            // Sorting follows the same order as Filtering. Settings is read only after the
            // callback returns, so the wrapper created inside the callback is the one stored under
            // "sorting". If the callback makes no call, the builder's empty default is stored.
            builder.Invoke( sortingBuilder );
            this.treeGridSetting.Sorting = sortingBuilder.Settings;
            return this;
        }

        private TreeGridDataSourceSetting treeGridSetting = new TreeGridDataSourceSetting();
    }
}
