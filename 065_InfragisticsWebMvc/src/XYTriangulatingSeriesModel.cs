using System.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a series that triangulates a set of x,y points into triangles and then generates triangles from the connecting points.
    /// </summary>
    public abstract class XYTriangulatingSeriesModel : SeriesModel
    {
        /// <summary>
        /// The constructor is protected, so only concrete series types derived from this one can be
        /// created.
        /// </summary>
        protected XYTriangulatingSeriesModel()
        {
        }


        /// <summary>
        /// Gets or sets the x data member path.
        /// </summary>
        public string XMemberPath
        {
            get
            {
                // The key is the camel-cased client option name, so it must match the option the
                // chart widget reads.
                return GetString("xMemberPath");
            }
            set
            {
                SetString("xMemberPath", value);
            }
        }
        /// <summary>
        /// Gets or sets the y data member path.
        /// </summary>
        public string YMemberPath
        {
            get
            {
                return GetString("yMemberPath");
            }
            set
            {
                SetString("yMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the id of the xAxis.
        /// </summary>
        public string XAxis
        {
            get
            {
                return GetString("xAxis");
            }
            set
            {
                SetString("xAxis", value);
            }
        }
        /// <summary>
        /// Gets or sets the id of the yAxis.
        /// </summary>
        public string YAxis
        {
            get
            {
                return GetString("yAxis");
            }
            set
            {
                SetString("yAxis", value);
            }
        }

        /// <summary>
        /// Gets or sets the first triangle vertex data member path.
        /// </summary>
        public string TriangleVertexMemberPath1
        {
            get
            {
                // The three vertex paths name the fields holding point indices of each triangle,
                // used together with the x and y paths.
                return GetString("triangleVertexMemberPath1");
            }
            set
            {
                SetString("triangleVertexMemberPath1", value);
            }
        }
        /// <summary>
        /// Gets or sets the second triangle vertex data member path.
        /// </summary>
        public string TriangleVertexMemberPath2
        {
            get
            {
                return GetString("triangleVertexMemberPath2");
            }
            set
            {
                SetString("triangleVertexMemberPath2", value);
            }
        }
        /// <summary>
        /// Gets or sets the third triangle vertex data member path.
        /// </summary>
        public string TriangleVertexMemberPath3
        {
            get
            {
                return GetString("triangleVertexMemberPath3");
            }
            set
            {
                SetString("triangleVertexMemberPath3", value);
            }
        }
    }
}
