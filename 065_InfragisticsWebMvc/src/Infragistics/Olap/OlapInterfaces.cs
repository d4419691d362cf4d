// Moved here from 065_InfragisticsWebMvc/src/Grid/GroupBy/Infragistics.Web.Mvc.cs: the OLAP
// interfaces and enums that the Core OLAP code builds on.
namespace Infragistics.Olap
{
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
    public interface ICoreOlapElement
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
}
