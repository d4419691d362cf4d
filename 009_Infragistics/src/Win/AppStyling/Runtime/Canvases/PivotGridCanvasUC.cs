/*
 * Builds a pivot grid demo from randomly generated sports budget records and shows it beside a
 * selector bound to the same data. When the control loads, InitSportsData fills 100 SportsData
 * rows from cached city and sport lists and one shared Random. InitializePivotData wraps those
 * rows in a FlatDataSource, with Nation and Date as rows, Sport as columns and Budget as the
 * measure. It also hooks handlers that caption the "all" levels and compute Budget as an average.
 * The same source instance is then given to both the selector and the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Olap;
using Infragistics.Olap.FlatData;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
    /// <summary>
    /// ToolboxItem(false) keeps this user control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class PivotGridCanvasUC : UserControl
    {
        /// <summary>
        /// Number of records generated; it is also the divisor that scales Budget and the exclusive
        /// upper bound for Players.
        /// </summary>
        private const int DATA_COUNT = 100;
        /// <summary>
        /// Built on first use by InitCities and reused afterwards, so repeated data generation does
        /// not rebuild the list.
        /// </summary>
        private List<CityData> _cities;
        private List<string> _sports;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinPivotGrid.UltraPivotGrid ultraPivotGrid1;
        private Infragistics.Win.UltraWinPivotGrid.DataSelector.OlapDataSelector olapDataSelector1;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.Misc.UltraSplitter ultraSplitter1;
        /// <summary>
        /// Seeded from the current millisecond (0 to 999), so each run usually gets different data,
        /// drawn from at most 1000 distinct sequences.
        /// </summary>
        private readonly Random _rand = new Random(DateTime.Now.Millisecond);

        public PivotGridCanvasUC()
        {
            // InitializeComponent creates the child controls and wires the Load handler, so it
            // must run before anything touches them.
            InitializeComponent();
            this.LocalizeStrings();
        }

        private void LocalizeStrings()
        {
        }

        /// <summary>
        /// Runs on Load, after the designer has created the grid and selector. It builds one data
        /// source and assigns that same instance to both, so changes made in the selector act on
        /// the data the grid shows.
        /// </summary>
        private void LiveTileViewCanvasUC_Load(object sender, EventArgs e)
        {
            FlatDataSource ds = this.InitializePivotData();

            this.olapDataSelector1.DataSource = ds;
            this.ultraPivotGrid1.SetDataSource(ds);
        }

        #region Setting up PivotGrid

        /// <summary>
        /// Returns a source whose event handlers are attached before GenerateCube and
        /// InitializeAsync run. Any descriptor or aggregation events those steps raise therefore
        /// reach the handlers below.
        /// </summary>
        private FlatDataSource InitializePivotData()
        {
            IEnumerable<SportsData> data = this.InitSportsData();
            // The hierarchy names follow the SportsData property names: Nation then Date nest on
            // rows, and Sport spreads across columns.
            var settings = new FlatDataSourceInitialSettings()
                                    {
                                        Rows = "[SportsData].[Nation], [SportsData].[Date]",
                                        Columns = "[SportsData].[Sport]",
                                        Measures = "[Measures].[Budget]"
                                        };
            // typeof(SportsData) tells the source which type's public properties to read from each
            // record.
            var ds = new FlatDataSource(data, typeof(SportsData), settings);
            ds.InitializeMeasureDescriptor += ds_InitializeMeasureDescriptor;
            ds.InitializeHierarchyDescriptor += ds_InitializeHierarchyDescriptor;
            ds.AggregateMeasure += ds_AggregateMeasure;
            var cubeParams = new CubeGenerationParameters();
            // Default cube parameters are used.
            ds.GenerateCube(cubeParams);

            // The grid is passed as the argument of the asynchronous initialization.
            ds.InitializeAsync(this.ultraPivotGrid1);

            return ds;
        }

        /// <summary>
        /// Replaces the caption of the "all" level for the Nation, City and Sport hierarchies.
        /// Every other hierarchy keeps its default caption.
        /// </summary>
        private void ds_InitializeHierarchyDescriptor( object sender, InitializeHierarchyDescriptorEventArgs e )
        {
            LevelDescriptor levelAll;

            // Hierarchies without an "all" level are left untouched.
            if (!e.HierarchyDescriptor.LevelDescriptors.TryGetItem("all", out levelAll))
                return;

            // The switch keys on the underlying property name, so renaming a SportsData property
            // silently drops its custom caption.
            string prop = e.HierarchyDescriptor.PropertyDescriptor.Name;

            switch (prop)
            {
                case "Nation":
                    // The provider ignores the item and always yields the same caption for the
                    // single top member.
                    levelAll.MemberProvider = ( item ) => { return "All Nations"; };
                    break;
                case "City":
                    levelAll.MemberProvider = ( item ) => { return "All Cities"; };
                    break;
                case "Sport":
                    levelAll.MemberProvider = ( item ) => { return "All Sports"; };
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Computes Budget as the mean over the cell's items. For example, budgets of 100 and 300
        /// give 200. Handled is set so the supplied value stands in for the built-in aggregation.
        /// Other measures fall through unhandled.
        /// </summary>
        private void ds_AggregateMeasure( object sender, AggregateMeasureEventArgs e )
        {
            if (e.MeasureDescriptor.Name == "Budget")
            {
                double total = 0;
                double count = 0;

                // Items that are not SportsData add nothing to the total but still count. With
                // budgets 100 and 300 plus one other item, the result is 400/3, about 133.3.
                foreach (object item in e.Items)
                {
                    SportsData sd = item as SportsData;
                    if (sd != null)
                        total += sd.Budget;

                    count++;
                }

                // Both operands are double, so an empty item set yields 0/0, which is NaN, rather
                // than throwing.
                e.Value = total / count;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the Budget measure's format and default aggregation when the descriptor is created.
        /// The AggregateMeasure handler above also computes the average itself.
        /// </summary>
        private void ds_InitializeMeasureDescriptor(object sender, InitializeMeasureDescriptorEventArgs e)
        {
            if (e.MeasureDescriptor.Name == "Budget")
            {
                // In the custom numeric format "$#", "#" rounds to a whole number with no group
                // separators. So 1234.6 shows as "$1235", and zero shows as just "$".
                e.MeasureDescriptor.DisplayFormat = "$#";
                e.MeasureDescriptor.Aggregation = MeasureAggregation.Avg;
            }
        }

        #endregion //Setting up PivotGrid

        #region Init Data

        /// <summary>
        /// Ensures both lookup lists exist, then draws DATA_COUNT independent random records. Each
        /// call returns a new list.
        /// </summary>
        private IEnumerable<SportsData> InitSportsData()
        {
            InitCities();
            InitSports();

            var data = new List<SportsData>();

            for (int i = 0; i < DATA_COUNT; i++)
            {
                // Random.Next's upper bound is exclusive, so dates fall 1 to 9 days after today.
                int daysToAdd = _rand.Next(1,10);
                DateTime dt = DateTime.Today.AddDays( daysToAdd );
                // A whole CityData entry is picked so that City and Nation in a record always
                // belong together.
                CityData cd = _cities[_rand.Next( _cities.Count )];

                // Budget uses integer division before it is stored as double: 1000 to 999999
                // divided by 100 gives 10 to 9999. Players ranges from 1 to 99.
                var d = new SportsData()
                            {
                                Sport = _sports[_rand.Next( _sports.Count )],
                                Nation = cd.Nation,
                                City = cd.City,
                                Budget = _rand.Next( 1000, 1000000 )/DATA_COUNT,
                                Players = _rand.Next( 1, DATA_COUNT ),
                                Date = dt
                            };

                data.Add( d );
            }

            return data;
        }

        /// <summary>
        /// Lazily builds the sport names once; the null check makes later calls no-ops.
        /// </summary>
        private void InitSports()
        {
            if (_sports != null)
                return;

            this._sports = new List<string>()
                                {
                                    "Soccer",
 "Soccer",
 "Bandy",
 "Baseball",
 "Billiards",
 "Boules",
 "Bowling",
 "Bridge",
 "Chess",
 "Cricket",
 "Dance",
 "Floorball",
 "Golf",
 "Karate",
 "Korfball",
 "Lifesaving",
 "Motorcycle Racing",
 "Mountaineering and Climbing",
 "Netball",
 "Orienteering",
 "Pelota Vasca",
 "Polo",
 "Powerboating",
 "Racquetball",
 "Roller Sports",
 "Rugby",
 "Softball",
 "Sport climbing",
 "Squash",
 "Sumo",
 "Surfing",
 "Tug of War",
 "Underwater Sports",
 "Water Ski",
 "Wushu",
                                };
        }

        /// <summary>
        /// Lazily builds the city list once, pairing each city with its nation; later calls return
        /// immediately.
        /// </summary>
        private void InitCities()
        {
            if (_cities != null)
                return;

            this._cities = new List<CityData>()
                                {
new CityData(){City="Los Angeles",Nation="United States"},
new CityData(){City="San Diego",Nation="United States"},
new CityData(){City="San Francisco",Nation="United States"},
new CityData(){City="Detroit",Nation="United States"},
new CityData(){City="Miami",Nation="United States"},
new CityData(){City="Fort Lauderdale",Nation="United States"},
new CityData(){City="New York",Nation="United States"},
new CityData(){City="Pittsburgh",Nation="United States"},
new CityData(){City="Philadelphia",Nation="United States"},
new CityData(){City="Chicago",Nation="United States"},
new CityData(){City="Denver",Nation="United States"},
new CityData(){City="Minneapolis",Nation="United States"},
new CityData(){City="Kansas City",Nation="United States"},
new CityData(){City="Memphis",Nation="United States"},
new CityData(){City="New Orleans",Nation="United States"},
new CityData(){City="Dallas",Nation="United States"},
new CityData(){City="Houston",Nation="United States"},
new CityData(){City="Washington D.C.",Nation="United States"},
new CityData(){City="Seattle",Nation="United States"},
new CityData(){City="Portland",Nation="United States"},
new CityData(){City="Phoenix",Nation="United States"},
new CityData(){City="Tuscon",Nation="United States"},
new CityData(){City="Salt Lake City",Nation="United States"},
new CityData(){City="Boston",Nation="United States"},
new CityData(){City="Cheyenne",Nation="United States"},
new CityData(){City="Santa Fe",Nation="United States"},
new CityData(){City="Virginia Beach",Nation="United States"},
new CityData(){City="London",Nation="United Kingdom"},
new CityData(){City="Manchester",Nation="United Kingdom"},
new CityData(){City="Newcastle",Nation="United Kingdom"},
new CityData(){City="Belfast",Nation="United Kingdom"},
new CityData(){City="Cardiff",Nation="United Kingdom"},
new CityData(){City="Birmingham",Nation="United Kingdom"},
new CityData(){City="Glasgow",Nation="United Kingdom"},
new CityData(){City="Dublin",Nation="Ireland"},
new CityData(){City="Cork",Nation="Ireland"},
new CityData(){City="Galway",Nation="Ireland"},
new CityData(){City="Paris",Nation="France"},
new CityData(){City="Milan",Nation="Italy"},
new CityData(){City="Venice",Nation="Italy"},
new CityData(){City="Barcelona",Nation="Spain"},
new CityData(){City="Seville",Nation="Spain"},
new CityData(){City="Madrid",Nation="Spain"},
new CityData(){City="Berlin",Nation="Germany"},
new CityData(){City="Munich",Nation="Germany"},
new CityData(){City="Dusseldorf",Nation="Germany"},
new CityData(){City="Cologne",Nation="Germany"},
new CityData(){City="Frankfurt",Nation="Germany"},
new CityData(){City="Warsaw",Nation="Poland"},
new CityData(){City="Athens",Nation="Greece"},
new CityData(){City="Sophia",Nation="Bulgaria"},
new CityData(){City="Amsterdam",Nation="Netherlands"},
new CityData(){City="Bruges",Nation="Belgium"},
new CityData(){City="Lisbon",Nation="Portugal"},
new CityData(){City="Leningrad",Nation="Russia"},
new CityData(){City="Moscow",Nation="Russia"},
new CityData(){City="Tel Aviv",Nation="Israel"},
new CityData(){City="Jerusalem",Nation="Israel"},
new CityData(){City="Beijing",Nation="China"},
new CityData(){City="Shanghai",Nation="China"},
new CityData(){City="Hong Kong",Nation="China"},
new CityData(){City="Zhengzhou",Nation="China"},
new CityData(){City="Mumbai",Nation="India"},
new CityData(){City="Hyderabad",Nation="India"},
new CityData(){City="Ahmedabad",Nation="India"},
new CityData(){City="Chennai",Nation="India"},
new CityData(){City="Chennai",Nation="India"},
new CityData(){City="Chennai",Nation="India"},
new CityData(){City="Bangkok",Nation="Thailand"},
new CityData(){City="Phnom Penh",Nation="Cambodia"},
new CityData(){City="Ho Chi Minh City",Nation="Vietnam"},
new CityData(){City="Seoul",Nation="South Korea"},
new CityData(){City="Tokyo",Nation="Japan"},
new CityData(){City="Nagano",Nation="Japan"},
new CityData(){City="Osaka",Nation="Japan"},
new CityData(){City="Vancouver",Nation="Canada"},
new CityData(){City="Calgary",Nation="Canada"},
new CityData(){City="Montreal",Nation="Canada"},
new CityData(){City="Toronto",Nation="Canada"},
new CityData(){City="Mexicy City",Nation="Mexico"},
new CityData(){City="Rio de Janeiro",Nation="Brazil"},
new CityData(){City="La Pz",Nation="Bolivia"},
new CityData(){City="Lima",Nation="Peru"},
new CityData(){City="Quito",Nation="Ecuador"},
new CityData(){City="Bogota",Nation="Columbia"},
new CityData(){City="Buenos Aires",Nation="Argentina"},
new CityData(){City="Havana",Nation="Cuba"},
new CityData(){City="Port au-Prince",Nation="Haiti"},
new CityData(){City="Managua",Nation="Nicaragua"},
new CityData(){City="Antigua",Nation="Guatemala"},
new CityData(){City="San Jose",Nation="Costa Rica"},
new CityData(){City="Reykjavik",Nation="Iceland"},
new CityData(){City="Oslo",Nation="Norway"},
new CityData(){City="Stockholm",Nation="Sweden"},
new CityData(){City="Helsinki",Nation="Finland"},
new CityData(){City="Tirana",Nation="Albania"},
new CityData(){City="El-Biar",Nation="Algeria"},
new CityData(){City="Budapest",Nation="Hungary"},
new CityData(){City="Salzburg",Nation="Austria"},
new CityData(){City="Sidney",Nation="Australia"},
new CityData(){City="Perth",Nation="Australia"},
new CityData(){City="Newcastle",Nation="Australia"},
new CityData(){City="Timbu",Nation="Bhutan"},
new CityData(){City="Fada",Nation="Chad"},
new CityData(){City="Bangui",Nation="Central African Republic"},
new CityData(){City="Ikelemba",Nation="Congo"},
new CityData(){City="Auckland",Nation="New Zealand"},
new CityData(){City="Christchurch",Nation="New Zealand"},
new CityData(){City="Durban",Nation="South Africa"},
new CityData(){City="Cape Town",Nation="South Africa"},
new CityData(){City="Cairo",Nation="Egypt"},
new CityData(){City="Amman",Nation="Jordan"},
new CityData(){City="Kingston",Nation="Jamaica"},
                                    };
        }

        #endregion Init Data

        #region Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on explicit disposal, not when called from a finalizer.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            // The base call disposes the control itself and its child controls, including the
            // grid, selector, panel and splitter.
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraPivotGrid1 = new Infragistics.Win.UltraWinPivotGrid.UltraPivotGrid();
            this.olapDataSelector1 = new Infragistics.Win.UltraWinPivotGrid.DataSelector.OlapDataSelector();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraSplitter1 = new Infragistics.Win.Misc.UltraSplitter();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraPivotGrid1
            // 
            this.ultraPivotGrid1.ActiveCell = null;
            this.ultraPivotGrid1.AllowDrop = true;
            this.ultraPivotGrid1.ColumnHeaderClickAction = Infragistics.Win.UltraWinPivotGrid.ColumnHeaderClickAction.SortColumn;
            this.ultraPivotGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPivotGrid1.FormatProvider = new System.Globalization.CultureInfo("en-US");
            this.ultraPivotGrid1.Location = new System.Drawing.Point( 0, 0 );
            this.ultraPivotGrid1.Name = "ultraPivotGrid1";
            this.ultraPivotGrid1.PropertyCachingEnabled = true;
            this.ultraPivotGrid1.Size = new System.Drawing.Size(410, 331);
            this.ultraPivotGrid1.TabIndex = 0;
            this.ultraPivotGrid1.Text = "ultraPivotGrid1";
            this.ultraPivotGrid1.UseServerFormat = true;
            // 
            // olapDataSelector1
            // 
            this.olapDataSelector1.DataSource = null;
            this.olapDataSelector1.Dock = System.Windows.Forms.DockStyle.Right;
            this.olapDataSelector1.Location = new System.Drawing.Point(421, 0);
            this.olapDataSelector1.Name = "mdxDataSelector1";
            this.olapDataSelector1.ShowDimensions = true;
            this.olapDataSelector1.ShowMeasures = true;
            this.olapDataSelector1.Size = new System.Drawing.Size(177, 331);
            this.olapDataSelector1.TabIndex = 1;
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraPivotGrid1);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraSplitter1);
            this.ultraPanel1.ClientArea.Controls.Add(this.olapDataSelector1);
            this.ultraPanel1.Location = new System.Drawing.Point(15, 15);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(598, 331);
            this.ultraPanel1.TabIndex = 2;
            // 
            // ultraSplitter1
            // 
            this.ultraSplitter1.BackColor = System.Drawing.SystemColors.Control;
            this.ultraSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraSplitter1.Location = new System.Drawing.Point(410, 0);
            this.ultraSplitter1.Name = "ultraSplitter1";
            this.ultraSplitter1.RestoreExtent = 177;
            this.ultraSplitter1.Size = new System.Drawing.Size(11, 331);
            this.ultraSplitter1.TabIndex = 2;
            // 
            // PivotGridCanvasUC
            // 
            this.Controls.Add(this.ultraPanel1);
            this.Name = "PivotGridCanvasUC";
            this.Size = new System.Drawing.Size(628, 363);
            this.Load += new System.EventHandler(this.LiveTileViewCanvasUC_Load);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion //Designer
    }

    /// <summary>
    /// Pairs a city with its nation so that generated records pick both values together.
    /// </summary>
    public class CityData
    {
        public string City { get; set; }
        public string Nation { get; set; }
    }

    /// <summary>
    /// Record type fed to the FlatDataSource. Its property names are the ones referenced in the
    /// row, column and measure settings and in the hierarchy handler's switch.
    /// </summary>
    public class SportsData
    {
        /// <summary>
        /// The Category attributes group properties by theme; Nation and City share "Location".
        /// </summary>
        [Category( "Location" )] 
        public string Nation { get; set; }

        [Category( "Location" )] 
        public string City { get; set; }

        [Category( "Sport" )]
        public string Sport { get; set; }

        /// <summary>
        /// Budget is a double, so the average computed in the AggregateMeasure handler is kept as a
        /// double.
        /// </summary>
        [Category( "Metrics" )]
        public double Budget { get; set; }

        [Category( "Metrics" )]
        public int Players { get; set; }

        [Category( "Calendar" )]
        public DateTime Date { get; set; }
    }
}
