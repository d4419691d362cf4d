namespace Infragistics.Web.Mvc.Grid.GroupBy
{
    /// <summary>
    /// Texts for the grouping UI. Each property reads and writes one option key in the model, and
    /// the key spelling must match the client-side option name exactly.
    /// </summary>
    public class GroupByLocale : Infragistics.Web.Mvc.Framework.ModelBase
    {
        public string ExpandTooltip {
            get { return GetString("expandTooltip"); }
            set { SetString("expandTooltip", value); }
        }
        public string CollapseTooltip {
            get { return GetString("collapseTooltip"); }
            set { SetString("collapseTooltip", value); }
        }
        public string RemoveButtonTooltip {
            get { return GetString("removeButtonTooltip"); }
            set { SetString("removeButtonTooltip", value); }
        }
        public string ModalDialogGroupByButtonText {
            get { return GetString("modalDialogGroupByButtonText"); }
            set { SetString("modalDialogGroupByButtonText", value); }
        }
        public string ModalDialogCaptionButtonDesc {
            get { return GetString("modalDialogCaptionButtonDesc"); }
            set { SetString("modalDialogCaptionButtonDesc", value); }
        }
        public string ModalDialogCaptionButtonAsc {
            get { return GetString("modalDialogCaptionButtonAsc"); }
            set { SetString("modalDialogCaptionButtonAsc", value); }
        }
        public string ModalDialogCaptionButtonUngroup {
            get { return GetString("modalDialogCaptionButtonUngroup"); }
            set { SetString("modalDialogCaptionButtonUngroup", value); }
        }
        public string ModalDialogCaptionText {
            get { return GetString("modalDialogCaptionText"); }
            set { SetString("modalDialogCaptionText", value); }
        }
        public string ModalDialogDropDownLabel {
            get { return GetString("modalDialogDropDownLabel"); }
            set { SetString("modalDialogDropDownLabel", value); }
        }
        public string ModalDialogRootLevelHierarchicalGrid {
            get { return GetString("modalDialogRootLevelHierarchicalGrid"); }
            set { SetString("modalDialogRootLevelHierarchicalGrid", value); }
        }
        public string ModalDialogDropDownButtonCaption {
            get { return GetString("modalDialogDropDownButtonCaption"); }
            set { SetString("modalDialogDropDownButtonCaption", value); }
        }
        public string ModalDialogClearAllButtonLabel {
            get { return GetString("modalDialogClearAllButtonLabel"); }
            set { SetString("modalDialogClearAllButtonLabel", value); }
        }
        public string EmptyGroupByAreaContentSelectColumnsCaption {
            get { return GetString("emptyGroupByAreaContentSelectColumnsCaption"); }
            set { SetString("emptyGroupByAreaContentSelectColumnsCaption", value); }
        }
        public string ModalDialogButtonApplyText {
            get { return GetString("modalDialogButtonApplyText"); }
            set { SetString("modalDialogButtonApplyText", value); }
        }
        public string ModalDialogButtonCancelText {
            get { return GetString("modalDialogButtonCancelText"); }
            set { SetString("modalDialogButtonCancelText", value); }
        }
    }
    /// <summary>
    /// Fluent builder that fills one GroupByLocale. Every method sets one text and returns this
    /// same builder, so calls can be chained in any order.
    /// </summary>
    public class GroupByLocaleBuilder<T>
    {
        /// <summary>
        /// One locale instance is kept for the builder's whole life. Locale hands out that same
        /// object, so builder calls made after reading it still change it.
        /// </summary>
        private GroupByLocale locale = new GroupByLocale();
        public GroupByLocale Locale {
            get { return locale; }
        }
        /// <summary>
        /// Calling a method twice keeps only the last value.
        /// </summary>
        public GroupByLocaleBuilder<T> ExpandTooltip(string expandTooltip) { locale.ExpandTooltip = expandTooltip; return this; }
        public GroupByLocaleBuilder<T> CollapseTooltip(string collapseTooltip) { locale.CollapseTooltip = collapseTooltip; return this; }
        public GroupByLocaleBuilder<T> RemoveButtonTooltip(string removeButtonTooltip) { locale.RemoveButtonTooltip = removeButtonTooltip; return this; }
        public GroupByLocaleBuilder<T> ModalDialogGroupByButtonText(string modalDialogGroupByButtonText) { locale.ModalDialogGroupByButtonText = modalDialogGroupByButtonText; return this; }
        public GroupByLocaleBuilder<T> ModalDialogCaptionButtonDesc(string modalDialogCaptionButtonDesc) { locale.ModalDialogCaptionButtonDesc = modalDialogCaptionButtonDesc; return this; }
        public GroupByLocaleBuilder<T> ModalDialogCaptionButtonAsc(string modalDialogCaptionButtonAsc) { locale.ModalDialogCaptionButtonAsc = modalDialogCaptionButtonAsc; return this; }
        public GroupByLocaleBuilder<T> ModalDialogCaptionButtonUngroup(string modalDialogCaptionButtonUngroup) { locale.ModalDialogCaptionButtonUngroup = modalDialogCaptionButtonUngroup; return this; }
        public GroupByLocaleBuilder<T> ModalDialogCaptionText(string modalDialogCaptionText) { locale.ModalDialogCaptionText = modalDialogCaptionText; return this; }
        public GroupByLocaleBuilder<T> ModalDialogDropDownLabel(string modalDialogDropDownLabel) { locale.ModalDialogDropDownLabel = modalDialogDropDownLabel; return this; }
        public GroupByLocaleBuilder<T> ModalDialogRootLevelHierarchicalGrid(string modalDialogRootLevelHierarchicalGrid) { locale.ModalDialogRootLevelHierarchicalGrid = modalDialogRootLevelHierarchicalGrid; return this; }
        public GroupByLocaleBuilder<T> ModalDialogDropDownButtonCaption(string modalDialogDropDownButtonCaption) { locale.ModalDialogDropDownButtonCaption = modalDialogDropDownButtonCaption; return this; }
        public GroupByLocaleBuilder<T> ModalDialogClearAllButtonLabel(string modalDialogClearAllButtonLabel) { locale.ModalDialogClearAllButtonLabel = modalDialogClearAllButtonLabel; return this; }
        public GroupByLocaleBuilder<T> EmptyGroupByAreaContentSelectColumnsCaption(string emptyGroupByAreaContentSelectColumnsCaption) { locale.EmptyGroupByAreaContentSelectColumnsCaption = emptyGroupByAreaContentSelectColumnsCaption; return this; }
        public GroupByLocaleBuilder<T> ModalDialogButtonApplyText(string modalDialogButtonApplyText) { locale.ModalDialogButtonApplyText = modalDialogButtonApplyText; return this; }
        public GroupByLocaleBuilder<T> ModalDialogButtonCancelText(string modalDialogButtonCancelText) { locale.ModalDialogButtonCancelText = modalDialogButtonCancelText; return this; }
    }
}
namespace Infragistics.Web.Mvc.Grid.AppendRowsOnDemand
{
    /// <summary>
    /// Texts for the load-more-rows feature. The option key must match the client-side name
    /// exactly.
    /// </summary>
    public class AppendRowsOnDemandLocale : Infragistics.Web.Mvc.Framework.ModelBase
    {
        public string LoadMoreDataButtonText {
            get { return GetString("loadMoreDataButtonText"); }
            set { SetString("loadMoreDataButtonText", value); }
        }
    }
    /// <summary>
    /// Fluent builder that fills one AppendRowsOnDemandLocale. Methods return this builder for
    /// chaining.
    /// </summary>
    public class AppendRowsOnDemandLocaleBuilder<T>
    {
        /// <summary>
        /// The same instance is returned by Locale, so later builder calls still affect an object
        /// that was already read.
        /// </summary>
        private AppendRowsOnDemandLocale locale = new AppendRowsOnDemandLocale();
        public AppendRowsOnDemandLocale Locale {
            get { return locale; }
        }
        public AppendRowsOnDemandLocaleBuilder<T> LoadMoreDataButtonText(string loadMoreDataButtonText) { locale.LoadMoreDataButtonText = loadMoreDataButtonText; return this; }
    }
}
namespace Infragistics.Web.Mvc.Framework
{
    /// <summary>
    /// Base for feature-level wrappers that only expose a locale option. Derived types pass
    /// themselves as TOut, so the fluent methods return the concrete wrapper.
    /// </summary>
    public abstract class LocalizationFeatureWrapper<T, TOut> where T : Infragistics.Web.Mvc.Framework.LocalizationBaseModel, new()
    where TOut : Infragistics.Web.Mvc.Framework.LocalizationFeatureWrapper<T, TOut>
    {
        /// <summary>
        /// The model is created eagerly through the new() constraint, so Locale can be called at
        /// once without any setup.
        /// </summary>
        internal T f = new T();
        /// <summary>
        /// The cast returns the wrapper only when the runtime type is TOut. If a derived class
        /// names a different TOut, the result is null and chaining fails at the next call.
        /// </summary>
        public TOut Locale(string locale) { f.Locale = locale; return this as TOut; }
    }
    /// <summary>
    /// Base for widget wrappers that set language, regional and locale options on a model supplied
    /// from outside.
    /// </summary>
    public abstract class LocalizationBaseWrapper<T, TOut> where T : Infragistics.Web.Mvc.Framework.LocalizationBaseModel, new()
    where TOut : Infragistics.Web.Mvc.Framework.LocalizationBaseWrapper<T, TOut>
    {
        /// <summary>
        /// Model is not created here. It must be assigned before Language, Regional or Locale is
        /// called, or those calls throw NullReferenceException.
        /// </summary>
        public T Model { get; set; }
        /// <summary>
        /// Each setter overwrites the earlier value and returns the wrapper for chaining, so the
        /// last call wins.
        /// </summary>
        public TOut Language(string language) { Model.Language = language; return this as TOut; }
        public TOut Regional(string regional) { Model.Regional = regional; return this as TOut; }
        public TOut Locale(string locale) { Model.Locale = locale; return this as TOut; }
    }
    /// <summary>
    /// Widget options shared by localizable widgets. Language and Regional are stored as plain
    /// strings, while Locale is stored as a raw JavaScript literal.
    /// </summary>
    public class LocalizationBaseModel : Infragistics.Web.Mvc.Framework.ModelWidgetBase
    {
        public string Language {
            get { return GetString("language"); }
            set { SetString("language", value); }
        }
        public string Regional {
            get { return GetString("regional"); }
            set { SetString("regional", value); }
        }
        public string Locale {
            get {
                // The stored literal keeps one delimiter character at each end. The getter drops
                // the first and the last. For example, a stored literal of length 7 comes back as
                // the 5 characters between them.
                string literal = GetJSLiteral("locale");
                // A literal of length 0 or 1 has nothing between its ends, so it reads as null. A
                // literal of exactly length 2 passes this check and gives an empty string, not
                // null.
                if (literal != null && literal.Length > 1)
                {
                    // Substring(1, Length - 2) takes everything between the first and last
                    // characters. The length check above keeps the count from going negative.
                    return literal.Substring(1, literal.Length - 2);
                }
                return null;
            }
            set {
                // Any value shorter than 4 characters, null included, is stored as null. So short
                // or blank input clears the option instead of writing a malformed literal.
                if (value == null || value.Length < 4)
                {
                    value = null;
                }
                else if (value[value.Length - 1] == ',')
                {
                    value = value.Substring(0, value.Length - 1);
                }
                // The value is written as a raw JavaScript literal, not as a quoted string like
                // Language and Regional. The caller's text must already be a valid literal once
                // the comma is trimmed.
                SetJSLiteral("locale", value);
            }
        }
    }
}
namespace Infragistics.Olap
{
    using System;
    using System.ComponentModel;
    using System.Web.Script.Serialization;
    using Infragistics.Olap.Utils;
    using Infragistics.UtilityClasses.Web;
    using System.Xml.Linq;
    using System.Collections.Generic;
    internal interface IJsonTypeSerializer<T>
    {
        T Deserialize(string s, JavaScriptSerializer serializer);
        string Serialize(T o, JavaScriptSerializer serializer);
        T FromJsonObject(object o);
        object ToJsonObject(T o);
    }
    /// <summary>
    /// Converts remote cube requests to and from text. DeserializeRequest should accept whatever
    /// SerializeRequest produced.
    /// </summary>
    public interface IRemoteRequestSerializer
    {
        string SerializeRequest(RemoteRequest request);
        RemoteRequest DeserializeRequest(string request);
    }
    /// <summary>
    /// Response conversion depends on the request type, because each type carries a different kind
    /// of payload.
    /// </summary>
    public interface IRemoteResponseSerializer
    {
        string SerializeResponse(object response, RemoteRequestType type);
        object DeserializeResponse(string response, RemoteRequestType type);
    }
    /// <summary>
    /// One value per discover or execute operation. The integers are part of what gets serialized,
    /// so existing values must keep their numbers.
    /// </summary>
    public enum RemoteRequestType
    {
        /// <summary>
        /// The discover values follow the method order of IOlapDiscoverDataProvider.
        /// </summary>
        DiscoverCatalogs = 0,
        DiscoverCubes = 1,
        DiscoverDimensions = 2,
        DiscoverHierarchies = 3,
        DiscoverLevels = 4,
        DiscoverMeasures = 5,
        DiscoverMeasureGroups = 6,
        DiscoverMeasureGroupDimensions = 7,
        DiscoverMembers = 8,
        DiscoverKpis = 9,
        /// <summary>
        /// The only request type that runs a statement instead of reading schema metadata.
        /// </summary>
        ExecuteStatement = 10,
    }
}
namespace Infragistics.Olap.Core
{
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System;
    using Infragistics.Olap.Core.Data;
    using System.Collections.ObjectModel;
    using Infragistics.Olap.Utils;
    using Infragistics.UtilityClasses.Web;
    internal interface IOlapDataProviderFactory
    {
        IOlapDiscoverDataProvider CreateDataProvider();
    }
    /// <summary>
    /// Each method returns the schema rows of one kind. Properties carry connection or format
    /// options, and restrictions narrow the rows returned.
    /// </summary>
    internal interface IOlapDiscoverDataProvider
    {
        Task<IEnumerable<Infragistics.Olap.Core.Data.Catalog>> DiscoverCatalogsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<Infragistics.Olap.Core.Data.Cube>> DiscoverCubesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<Infragistics.Olap.Core.Data.Dimension>> DiscoverDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<Infragistics.Olap.Core.Data.Hierarchy>> DiscoverHierarchiesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<Infragistics.Olap.Core.Data.Level>> DiscoverLevelsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<Infragistics.Olap.Core.Data.Measure>> DiscoverMeasuresAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<Infragistics.Olap.Core.Data.MeasureGroup>> DiscoverMeasureGroupsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<MeasureGroupDimension>> DiscoverMeasureGroupDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<Infragistics.Olap.Core.Data.Member>> DiscoverMembersAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
        Task<IEnumerable<Kpi>> DiscoverKpisAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions);
    }
    internal interface IOlapExecuteCommandProvider
    {
        /// <summary>
        /// Parameters are passed separately from the statement text.
        /// </summary>
        Task<Infragistics.Olap.Core.Data.Result> ExecuteStatementAsync(string statement, IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> parameters);
    }
}
namespace Infragistics.Olap.Core.Data
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Infragistics.Olap.Core;
    using Infragistics.Serialization;
    /// <summary>
    /// The numbers are fixed codes. 11 and 12 are not used, and Calculated sits far above the
    /// others, so values must never be renumbered to close the gaps.
    /// </summary>
    internal enum AggregatorType
    {
        Unknown = 0,
        Sum = 1,
        Count = 2,
        Min = 3,
        Max = 4,
        Average = 5,
        Variance = 6,
        Std = 7,
        DistinctCount = 8,
        None = 9,
        AverageOfChildren = 10,
        FirstNonEmpty = 13,
        LastNonEmpty = 14,
        ByAccount = 15,
        Calculated = 127,
    }
    /// <summary>
    /// Numbered from 0, so One is also the default value of the enum.
    /// </summary>
    internal enum CardinalityType
    {
        One = 0,
        Many = 1,
    }
    /// <summary>
    /// Unknown is 2, not 0, so a default-initialized value reads as Cube.
    /// </summary>
    internal enum CubeType
    {
        Cube = 0,
        Dimension = 1,
        Unknown = 2,
    }
    /// <summary>
    /// 4 is not used. The default value 0 means Unknown.
    /// </summary>
    internal enum DimensionType
    {
        Unknown = 0,
        Time = 1,
        Measure = 2,
        Other = 3,
        Quantitative = 5,
        Accounts = 6,
        Customers = 7,
        Products = 8,
        Scenario = 9,
        Utility = 10,
        Currency = 11,
        Rates = 12,
        Channel = 13,
        Promotion = 14,
        Organization = 15,
        BillOfMaterials = 16,
        Geography = 17,
    }
    /// <summary>
    /// Flags: a hierarchy can carry several origins at once. For example, UserDefined |
    /// SystemEnabled is 3. Test membership with a bitwise AND rather than ==.
    /// </summary>
    [Flags]
    internal enum HierarchyOrigin
    {
        UserDefined = 1,
        SystemEnabled = 2,
        SystemInternal = 4,
    }
    /// <summary>
    /// Name, UniqueName and Caption are kept apart. UniqueName identifies the element, while
    /// Caption is what is shown.
    /// </summary>
    internal interface ICoreOlapElement
    {
        string Name { get; set; }
        string UniqueName { get; set; }
        string Caption { get; set; }
    }
    /// <summary>
    /// The numbers are fixed codes and are not in order. Regular is 0, so a default-initialized
    /// value reads as Regular.
    /// </summary>
    internal enum LevelType
    {
        Account = 4116,
        All = 1,
        BillOfMaterialsResource = 4114,
        Calculated = 2,
        Channel = 4193,
        Company = 4162,
        CurrencyDestination = 4178,
        CurrencySource = 4177,
        Customer = 4129,
        CustomerGroup = 4130,
        CustomerHousehold = 4131,
        GeoCity = 8198,
        GeoContinent = 8193,
        GeoCountry = 8195,
        GeoCounty = 8197,
        GeoPoint = 8200,
        GeoPostalCode = 8199,
        GeoRegion = 8194,
        GeoStateOrProvince = 8196,
        OrgUnit = 4113,
        Person = 4161,
        Product = 4145,
        ProductGroup = 4146,
        Promotion = 4209,
        Quantitative = 4115,
        Regular = 0,
        Representative = 4194,
        ReservedForFutureUse = 8,
        Scenario = 4117,
        Time = 4,
        TimeDays = 516,
        TimeHalfYears = 36,
        TimeHours = 772,
        TimeMinutes = 1028,
        TimeMonths = 132,
        TimeQuarters = 68,
        TimeSeconds = 2052,
        TimeUndefined = 4100,
        TimeWeeks = 260,
        TimeYears = 20,
        Utility = 4118,
    }
    /// <summary>
    /// A default-initialized value is Unknown.
    /// </summary>
    internal enum MemberType
    {
        Unknown = 0,
        Regular = 1,
        All = 2,
        Measure = 3,
        Formula = 4,
    }
}
namespace Infragistics.Olap.Xmla
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Xml.Linq;
    using Infragistics.Olap.Core;
    using Infragistics.Olap.Core.OlapSchema;
    using Infragistics.Olap.Core.Utilities;
    using Infragistics.Olap.Xmla.Utilities;
    using Infragistics.Olap.Utils;
    using Infragistics.Olap.Xmla.SOAP;
    using Infragistics.UtilityClasses.Web;
    /// <summary>
    /// A filter that collects parts into a full collection, or into a separate list of single
    /// elements when addToSingleCollection is set.
    /// </summary>
    public interface IAxisFilterElement : IMdxElement, IMdxExpression
    {
        void AddFilterPart(IMdxCollectionElement filterCollection, bool addToSingleCollection);
        System.Collections.ObjectModel.ReadOnlyCollection<IMdxElement> FilterCollection { get; }
        System.Collections.ObjectModel.ReadOnlyCollection<IMdxElement> SingleFilterElements { get; }
    }
    /// <summary>
    /// An axis holds sets in the order they are added. AxisIndex says where the axis is placed in
    /// the query.
    /// </summary>
    public interface IMdxAxis : IMdxExpression
    {
        System.Collections.Generic.IEnumerable<IMdxSet> GetMdxSets();
        void AddSet(IMdxSet mdxSet);
        int AxisIndex { get; set; }
    }
    public interface IMdxAxisProvider
    {
        IMdxAxis CreateAxis(int axisIndex);
    }
    public interface IMdxCollectionElement : IMdxElement, IMdxExpression
    {
        void AddElement(IMdxElement mdxElement);
        System.Collections.ObjectModel.ReadOnlyCollection<IMdxElement> CollectionElements { get; }
    }
    public interface IMdxElement : IMdxExpression
    {
        MdxElementType ElementType { get; }
    }
    /// <summary>
    /// MdxExpression holds the generated text. RebuildExpression must be called after the parts
    /// change, or the text stays out of date.
    /// </summary>
    public interface IMdxExpression
    {
        string MdxExpression { get; }
        void RebuildExpression();
    }
    public interface IMdxExtendedFilterInfo : IMdxFilterInfo
    {
        System.Collections.Generic.IList<IMdxElement> FilterElements { get; set; }
    }
    public interface IMdxFilterInfo
    {
        IAxisFilterElement ColumnsFilter { get; }
        IAxisFilterElement RowsFilter { get; }
        IAxisFilterElement FiltersFilter { get; }
        IAxisFilterElement MeasureFilter { get; }
    }
    public interface IMdxItemElement : IMdxElement, IMdxExpression
    {
        string SourceItemExpression { get; }
    }
    public interface IMdxQuery
    {
        IMdxAxis RowAxis { get; }
        IMdxAxis ColumnAxis { get; }
        IMdxAxis SlicerAxis { get; }
        MdxSettings MdxSettings { get; }
        MdxCalculatedMembersCache CalculatedMembersCache { get; }
    }
    /// <summary>
    /// Disabled sets stay on the axis but can be left out of the generated text. Clone lets a set
    /// be reused without sharing changes.
    /// </summary>
    public interface IMdxSet : IMdxExpression
    {
        System.Collections.Generic.IEnumerable<IMdxElement> GetMdxElements();
        void AddElement(IMdxElement mdxElement);
        bool IsEnabled { get; set; }
        IMdxSet Clone();
    }
    public interface IXmlaMethodResult
    {
        System.Xml.Linq.XElement Return { get; }
        string SessionId { get; set; }
    }
    /// <summary>
    /// Construct builds the headers and must run after the properties are merged, so that the
    /// message reflects them.
    /// </summary>
    public interface IXmlaSoapMethod
    {
        string Name { get; }
        System.Collections.ObjectModel.ReadOnlyCollection<System.Xml.Linq.XElement> Parameters { get; }
        XmlaPropertiesCollection Properties { get; }
        System.Collections.ObjectModel.ReadOnlyCollection<System.Xml.Linq.XElement> Headers { get; }
        void Construct(System.Xml.Linq.XNamespace headerNamespace);
        void MergeProperties(XmlaPropertiesCollection properties);
    }
    /// <summary>
    /// The integers are part of the public type, so existing members must keep their values.
    /// </summary>
    public enum MdxElementType
    {
        Member = 0,
        MemberTree = 1,
        Calculated = 2,
        Filter = 3,
        Collection = 4,
        UserDefined = 5,
    }
    /// <summary>
    /// XML namespace URIs are compared exactly, character for character, so any change in spelling
    /// stops elements from matching.
    /// </summary>
    internal static class XmlaNamespace
    {
        public const string Sql = "urn:schemas-microsoft-com:xml-sql";
        public const string Analysis = "urn:schemas-microsoft-com:xml-analysis";
        public const string MdDataset = "urn:schemas-microsoft-com:xml-analysis:mddataset";
        public const string Rowset = "urn:schemas-microsoft-com:xml-analysis:rowset";
        public const string Empty = "urn:schemas-microsoft-com:xml-analysis:empty";
        public const string Exception = "urn:schemas-microsoft-com:xml-analysis:exception";
    }
    /// <summary>
    /// None sends no session header. BeginSession opens a session, Session reuses one, and
    /// EndSession closes it.
    /// </summary>
    public enum XmlaSoapMessageHeader
    {
        None = 0,
        Session = 1,
        BeginSession = 2,
        EndSession = 3,
    }
}
namespace Infragistics.Olap.Xmla.Core
{
    using System;
    using Infragistics.Olap.Core;
    using Infragistics.Olap.Xmla;
    using Infragistics.Olap.Xmla.SOAP;
    using System.Runtime.Remoting;
    internal interface IXmlaConnection : IConnection
    {
        XmlaSoapWebClient<T> GetXmlaSoapWebClient<T>() where T : class, IXmlaMethodResult;
    }
}
namespace Infragistics.Olap.Xmla.Core.OlapSchema
{
    /// <summary>
    /// Column names of the cube schema rowset. Rows are looked up by these exact upper-case
    /// strings.
    /// </summary>
    internal static class CubeConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string CubeType = "CUBE_TYPE";
        public const string LastSchemaUpdate = "LAST_SCHEMA_UPDATE";
        public const string LastDataUpdate = "LAST_DATA_UPDATE";
        public const string Description = "DESCRIPTION";
        public const string IsDrillThroughEnabled = "IS_DRILLTHROUGH_ENABLED";
        public const string IsLinkable = "IS_LINKABLE";
        public const string IsWriteEnabled = "IS_WRITE_ENABLED";
        public const string IsSQLEnabledConstatnt = "IS_SQL_ENABLED";
        public const string CubeCaption = "CUBE_CAPTION";
        public const string BaseCubeName = "BASE_CUBE_NAME";
        public const string Annotations = "ANNOTATIONS";
    }
    /// <summary>
    /// Restriction names for cube discovery. They go into requests as keys and must match the
    /// server's spelling.
    /// </summary>
    internal static class CubeRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string CubeSource = "CUBE_SOURCE";
    }
    /// <summary>
    /// Column names of the dimension schema rowset. Lookup is by exact string.
    /// </summary>
    internal static class DimensionConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionName = "DIMENSION_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string DimensionCaption = "DIMENSION_CAPTION";
        public const string DimensionOrdinal = "DIMENSION_ORDINAL";
        public const string DimensionType = "DIMENSION_TYPE";
        public const string DimensionCardinality = "DIMENSION_CARDINALITY";
        public const string DefaultHierarchy = "DEFAULT_HIERARCHY";
        public const string Description = "DESCRIPTION";
        public const string IsVirtual = "IS_VIRTUAL";
        public const string IsReadWrite = "IS_READWRITE";
        public const string DimensionUniqueSettings = "DIMENSION_UNIQUE_SETTINGS";
        public const string DimensionMasterName = "DIMENSION_MASTER_NAME";
        public const string DimensionIsVisible = "DIMENSION_IS_VISIBLE";
    }
    /// <summary>
    /// Restriction names for dimension discovery, sent as request keys.
    /// </summary>
    internal static class DimensionRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionName = "DIMENSION_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string CubeSource = "CUBE_SOURCE";
        public const string DimensionVisibility = "DIMENSION_VISIBILITY";
    }
    /// <summary>
    /// Column names of the hierarchy schema rowset. HIERARCHY_ORIGIN holds the bit values read into
    /// HierarchyOrigin.
    /// </summary>
    internal static class HierarchyConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string HierarchyName = "HIERARCHY_NAME";
        public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
        public const string HierarchyCaption = "HIERARCHY_CAPTION";
        public const string DimensionType = "DIMENSION_TYPE";
        public const string HierarchyCardinality = "HIERARCHY_CARDINALITY";
        public const string DefaultMember = "DEFAULT_MEMBER";
        public const string AllMember = "ALL_MEMBER";
        public const string Description = "DESCRIPTION";
        public const string IsVirtual = "IS_VIRTUAL";
        public const string IsReadWrite = "IS_READWRITE";
        public const string DimensionUniqueSettings = "DIMENSION_UNIQUE_SETTINGS";
        public const string DimensionIsVisible = "DIMENSION_IS_VISIBLE";
        public const string DimensionMasterUniqueName = "DIMENSION_MASTER_UNIQUE_NAME";
        public const string HierarchyOrdinal = "HIERARCHY_ORDINAL";
        public const string DimensionIsShared = "DIMENSION_IS_SHARED";
        public const string HierarchyIsVisible = "HIERARCHY_IS_VISIBLE";
        public const string HierarchyOrigin = "HIERARCHY_ORIGIN";
        public const string HierarchyDisplayFolder = "HIERARCHY_DISPLAY_FOLDER";
        public const string InstanceSelection = "INSTANCE_SELECTION";
        public const string GroupingBehavior = "GROUPING_BEHAVIOR";
        public const string StructureType = "STRUCTURE_TYPE";
    }
    /// <summary>
    /// Restriction names for hierarchy discovery, sent as request keys.
    /// </summary>
    internal static class HierarchyRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string HierarchyName = "HIERARCHY_NAME";
        public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
        public const string HierarchyOrigin = "HIERARCHY_ORIGIN";
        public const string CubeSource = "CUBE_SOURCE";
        public const string HierarchyVisibility = "HIERARCHY_VISIBILITY";
    }
    /// <summary>
    /// Column names of the KPI schema rowset.
    /// </summary>
    internal static class KpiConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string MeasureGroupName = "MEASUREGROUP_NAME";
        public const string KpiName = "KPI_NAME";
        public const string KpiCaption = "KPI_CAPTION";
        public const string KpiDescription = "KPI_DESCRIPTION";
        public const string KpiDisplayFolder = "KPI_DISPLAY_FOLDER";
        public const string KpiValue = "KPI_VALUE";
        public const string KpiGoal = "KPI_GOAL";
        public const string KpiStatus = "KPI_STATUS";
        public const string KpiTrend = "KPI_TREND";
        public const string KpiStatusGraphic = "KPI_STATUS_GRAPHIC";
        public const string KpiTrendGraphic = "KPI_TREND_GRAPHIC";
        public const string KpiWeight = "KPI_WEIGHT";
        public const string KpiCurrentTimeMember = "KPI_CURRENT_TIME_MEMBER";
        public const string KpiParentKpiName = "KPI_PARENT_KPI_NAME";
    }
    /// <summary>
    /// Restriction names for KPI discovery, sent as request keys.
    /// </summary>
    internal static class KpiRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string KpiName = "KPI_NAME";
        public const string CubeSource = "CUBE_SOURCE";
    }
    /// <summary>
    /// Column names of the level schema rowset. LEVEL_TYPE holds the codes listed in LevelType.
    /// </summary>
    internal static class LevelConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
        public const string LevelName = "LEVEL_NAME";
        public const string LevelUniqueName = "LEVEL_UNIQUE_NAME";
        public const string LevelCaption = "LEVEL_CAPTION";
        public const string LevelNumber = "LEVEL_NUMBER";
        public const string LevelCardinality = "LEVEL_CARDINALITY";
        public const string LevelType = "LEVEL_TYPE";
        public const string Description = "DESCRIPTION";
        public const string CustomRollupSettings = "CUSTOM_ROLLUP_SETTINGS";
        public const string LevelUniqueSettings = "LEVEL_UNIQUE_SETTINGS";
        public const string LevelIsVisible = "LEVEL_IS_VISIBLE";
        public const string LevelOrderingProperty = "LEVEL_ORDERING_PROPERTY";
        public const string LevelDbType = "LEVEL_DBTYPE";
        public const string LevelKeyCardinality = "LEVEL_KEY_CARDINALITY";
        public const string LevelOrigin = "LEVEL_ORIGIN";
    }
    /// <summary>
    /// Restriction names for level discovery, sent as request keys.
    /// </summary>
    internal static class LevelRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
        public const string LevelName = "LEVEL_NAME";
        public const string LevelUniqueName = "LEVEL_UNIQUE_NAME";
        public const string LevelOrigin = "LEVEL_ORIGIN";
        public const string CubeSource = "CUBE_SOURCE";
        public const string LevelVisibility = "LEVEL_VISIBILITY";
    }
    /// <summary>
    /// Column names of the measure schema rowset. MEASURE_AGGREGATOR holds the codes listed in
    /// AggregatorType.
    /// </summary>
    internal static class MeasureConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string MeasureName = "MEASURE_NAME";
        public const string MeasureUniqueName = "MEASURE_UNIQUE_NAME";
        public const string MeasureCaption = "MEASURE_CAPTION";
        public const string MeasureAggregator = "MEASURE_AGGREGATOR";
        public const string DataType = "DATA_TYPE";
        public const string NumericPrecision = "NUMERIC_PRECISION";
        public const string NumericScale = "NUMERIC_SCALE";
        public const string Expression = "EXPRESSION";
        public const string Description = "DESCRIPTION";
        public const string MeasureIsVisible = "MEASURE_IS_VISIBLE";
        public const string MeasureNameSqlCoulmnName = "MEASURE_NAME_SQL_COLUMN_NAME";
        public const string MeasureUnqualifiedCaption = "MEASURE_UNQUALIFIED_CAPTION";
        public const string MeasureGroupName = "MEASUREGROUP_NAME";
        public const string MeasureDisplayFolder = "MEASURE_DISPLAY_FOLDER";
        public const string DefaultFormatString = "DEFAULT_FORMAT_STRING";
    }
    /// <summary>
    /// Column names of the measure group schema rowset.
    /// </summary>
    internal static class MeasureGroupConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string MeasureGroupName = "MEASUREGROUP_NAME";
        public const string Description = "DESCRIPTION";
        public const string MeasureGroupCaption = "MEASUREGROUP_CAPTION";
    }
}
