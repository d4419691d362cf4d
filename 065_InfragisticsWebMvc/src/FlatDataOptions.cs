using System;
using System.Collections;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The options of the flat (client side) OLAP data source: where its rows come from (the
    /// rows themselves through DataBind, or a URL) and the cube metadata that shapes them.
    /// </summary>
    public class FlatDataOptions : ModelBase
    {
        public string DataSourceUrl
        {
            get { return GetString("dataSourceUrl"); }
            set { SetString("dataSourceUrl", value); }
        }

        public string DataSourceType
        {
            get { return GetString("dataSourceType"); }
            set { SetString("dataSourceType", value); }
        }

        /// <summary>
        /// The rows of the data source; DataBind writes them into the dataSource option.
        /// </summary>
        public object DataSource { get; set; }

        public string ResponseDataKey
        {
            get { return GetString("responseDataKey"); }
            set { SetString("responseDataKey", value); }
        }

        public string ResponseDataType
        {
            get { return GetString("responseDataType"); }
            set { SetString("responseDataType", value); }
        }

        /// <summary>
        /// The cube metadata. Made on first use, so options that never set it stay out of the
        /// JSON; the metadata wrapper edits the object returned here.
        /// </summary>
        public FlatDataSourceMetadata Metadata
        {
            get
            {
                FlatDataSourceMetadata metadata = GetModel<FlatDataSourceMetadata>("metadata");
                if (metadata == null)
                {
                    metadata = new FlatDataSourceMetadata();
                    SetModel<FlatDataSourceMetadata>("metadata", metadata);
                }
                return metadata;
            }
            set { SetModel<FlatDataSourceMetadata>("metadata", value); }
        }

        /// <summary>
        /// Writes the rows of DataSource into the dataSource option as a JSON array.
        /// </summary>
        public void DataBind()
        {
            if (DataSource == null)
            {
                return;
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;
            serializer.RecursionLimit = 100;
            SetJSLiteral("dataSource", serializer.Serialize(DataSource));
        }
    }
}
