namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model for a series that needs to produce triangles as an intermediate step in rendering
	/// </summary>
	public abstract class GeographicXYTriangulatingSeriesModel : GeographicMapSeriesHostModel
	{
        /// <summary>
        /// Gets or sets the Longitude column of the input
        /// </summary>
        public string LongitudeMemberPath 
        {
            // The key string is the option name the browser widget reads, so renaming it breaks
            // the client binding even though this property compiles unchanged.
            get { return this.GetString("longitudeMemberPath"); }
            set { this.SetString("longitudeMemberPath", value); }
        }

        /// <summary>
        /// Gets or sets the Latitude column of the input
        /// </summary>
        public string LatitudeMemberPath 
        {
            get { return this.GetString("latitudeMemberPath"); }
            set { this.SetString("latitudeMemberPath", value); }
        }

        /// <summary>
        /// Gets or sets the name of the function or property path that provides the data member TriangleVertex1
        /// </summary>
        public string TriangleVertexMemberPath1 
        {
            // The three vertex paths name members of each triangle record; each value indexes into
            // the points supplied through ItemsSource.
            get { return this.GetString("triangleVertexMemberPath1"); }
            set { this.SetString("triangleVertexMemberPath1", value); }
        }
        
        /// <summary>
        /// Gets or sets the name of the function or property path that provides the data member TriangleVertex2
        /// </summary>
        public string TriangleVertexMemberPath2 
        {
            get { return this.GetString("triangleVertexMemberPath2"); }
            set { this.SetString("triangleVertexMemberPath2", value); }
        }
        
        /// <summary>
        /// Gets or sets the name of the function or property path that provides the data member TriangleVertex3
        /// </summary>
        public string TriangleVertexMemberPath3 
        {
            get { return this.GetString("triangleVertexMemberPath3"); }
            set { this.SetString("triangleVertexMemberPath3", value); }
        }

        /// <summary>
        /// Gets or sets the DataSourceUrl for the underlying triangulation.
        /// </summary>
        public string TriangulationDataSource
        {
            // Kept separate from TrianglesSource so the triangulation can be fetched from a URL
            // while triangles may come from another source.
            get { return this.GetString("triangulationDataSource"); }
            set { this.SetString("triangulationDataSource", value); }
        }

        /// <summary>
        /// Gets or sets the source that holds the underlying triangles.
        /// </summary>
        public string TrianglesSource
        {
            get { return this.GetString("trianglesSource"); }
            set { this.SetString("trianglesSource", value); }
        }

        /// <summary>
        /// Gets or sets the object containing the data to be plotted.
        /// </summary>
        public string ItemsSource
        {
            // Stored as a plain string, so whatever is set here is passed to the client as-is
            // rather than serialized as data.
            get { return this.GetString("itemsSource"); }
            set { this.SetString("itemsSource", value); }
        }		
	}
}
