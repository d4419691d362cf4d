using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Web.Mvc.Grid;
using Infragistics.Web.Mvc.Grid.Updating;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Collections.Specialized;
using System.ServiceModel;
using Newtonsoft.Json;
using System.Text;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a feature that will allow end users to perform updates on the data (add, delete, and update records).
	/// </summary>
	public class GridUpdating
		: GridInheritableFeature
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GridUpdating"/> class. 
		/// </summary>
		public GridUpdating()
		{
			// Initialize the property. In doing so the property will not appear in the
			//  markup when no other properties have been set
			this.ColumnSettings = new List<ColumnUpdatingSetting>();

			// Name has no setter, so this is the only place the "Updating" value is stored; the
			// Name getter reads it back from this key.
			this.SetString("name", "Updating");
		}

		/// <summary>
		/// Gets the name of the feature.
		/// </summary>
		/// <value>Returns the name of the feature.</value>
		public override string Name
		{
			get
			{
				return this.GetString("name");
			}
		}

		/// <summary>
		/// Gets or sets the text for the buttons and the CRUD operation indicators that display in the updating element.
		/// </summary>
		/// <value>Returns an object that is used to set the text for the buttons and the CRUD operation indicators that display in the updating element.</value>
		public UpdatingLocale Locale
		{
			get
			{
				return this.GetValue<UpdatingLocale>("locale");
			}
			set
			{
				this.SetValue<UpdatingLocale>("locale", value);
			}
		}

		/// <summary>
		/// Gets or sets the edit mode.
		/// </summary>
		/// <value>Returns one of the <see cref="GridEditMode"/> values representing the edit mode.</value>
		public GridEditMode? EditMode
		{
			get
			{
				string editMode = this.GetString("editMode");
				// Null or empty text means the mode was never set. Parsing ignores case because
				// the setter stores the name in lowercase. Text that matches no GridEditMode name
				// makes Enum.Parse throw.
				return string.IsNullOrEmpty(editMode) ? (GridEditMode?)null : (GridEditMode)Enum.Parse(typeof(GridEditMode), editMode, true);
			}
			set
			{
				// Only the lowercase name is stored. A value without a mode stores null.
				this.SetString("editMode", (!value.HasValue) ? null : value.ToString().ToLower());
			}
		}

		/// <summary>
		/// Gets or sets the value indicating which triggers should start the edit mode of the cell.
		/// </summary>
		/// <value>The Default value is <see cref="GridStartEditTriggers.DblClick"/>.</value>
		public GridStartEditTriggers? StartEditTriggers
		{
			get
			{
				string triggers = this.GetString("startEditTriggers");
				if (string.IsNullOrEmpty(triggers))
				{
					return null;
				}

				// Tokens are trimmed, so "Click, F2" and "Click,F2" read the same. Matching is
				// case-sensitive, and tokens that are not one of the four names are ignored.
				List<string> triggerList = triggers.Split(',').Select(t => t.Trim()).ToList();
				// Starts at zero, so text that holds only unrecognized tokens gives a value with
				// no flags set rather than null.
				int actualValue = 0;
				if (triggerList.Contains("Click"))
				{
					actualValue = actualValue | (int)GridStartEditTriggers.Click;
				}

				if (triggerList.Contains("DblClick"))
				{
					actualValue = actualValue | (int)GridStartEditTriggers.DblClick;
				}

				if (triggerList.Contains("Enter"))
				{
					actualValue = actualValue | (int)GridStartEditTriggers.Enter;
				}
				
				if (triggerList.Contains("F2"))
				{
					actualValue = actualValue | (int)GridStartEditTriggers.F2;
				}

				return (GridStartEditTriggers)actualValue;
			}
			set
			{
				// The stored text lists the set flags comma separated, always in the order Click,
				// DblClick, Enter, F2. For example, Click | F2 becomes "Click,F2". A value with
				// none of these flags stores null, so the getter then returns null, not zero.
				string actualValues = null;
				if (value != null)
				{
					GridStartEditTriggers actualValue = value.Value;
					// Each flag is tested on its own, so any combination is written. Bits outside
					// these four are not written.
					if ((actualValue & GridStartEditTriggers.Click) == GridStartEditTriggers.Click)
					{
						actualValues = "Click";
					}

					if ((actualValue & GridStartEditTriggers.DblClick) == GridStartEditTriggers.DblClick)
					{
						actualValues = (actualValues == null) ? "DblClick" : actualValues + ",DblClick";
					}

					if ((actualValue & GridStartEditTriggers.Enter) == GridStartEditTriggers.Enter)
					{
						actualValues = (actualValues == null) ? "Enter" : actualValues + ",Enter";
					}

					if ((actualValue & GridStartEditTriggers.F2) == GridStartEditTriggers.F2)
					{
						actualValues = (actualValues == null) ? "F2" : actualValues + ",F2";
					}
				}

				this.SetString("startEditTriggers", actualValues);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates the update grid will support inserting a new row .
		/// </summary>
		/// <value>Returns a value indicating if the user will be allowed to add a new row in the Ignite UI WebGrid for MVC.</value>
		public bool? EnableAddRow
		{
			get
			{
				return this.GetBool("enableAddRow");
			}
			set
			{
				this.SetBool("enableAddRow", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates if users can delete a row in the Ignite UI WebGrid for MVC through this control.
		/// </summary>
		/// <value>Returns a value indicating if the user will be allowed to delete a row the Ignite UI WebGrid for MVC.</value>
		public bool? EnableDeleteRow
		{
			get
			{
				return this.GetBool("enableDeleteRow");
			}
			set
			{
				this.SetBool("enableDeleteRow", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates if the editors need Done and Cancel buttons to finish editing.
		/// </summary>
		/// <value>
		/// Returns a value indicating if the Done and Cancel buttons will appear in the Ignite UI WebGrid for MVC
		/// after the end user starts editing a cell.
		/// </value>
		public bool? ShowDoneCancelButtons
		{
			get
			{
				return this.GetBool("showDoneCancelButtons");
			}
			set
			{
				this.SetBool("showDoneCancelButtons", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates if cell/row validation is enabled.
		/// </summary>
		/// <value>
		/// Returns a value that indicates if cell/row validation is enabled in the Ignite UI WebGrid for MVC.
		/// </value>
		public bool? Validation
		{
			get
			{
				return this.GetBool("validation");
			}
			set
			{
				this.SetBool("validation", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates if the datasource should be refreshed when a concurrency exception happens.
		/// </summary>
		/// <value>
		/// Specify whether to throw data dirty exception when concurrency fails.
		/// </value>
		public bool? EnableDataDirtyException
		{
			get
			{
				return this.GetBool("enableDataDirtyException");
			}
			set
			{
				this.SetBool("enableDataDirtyException", value);
			}
		}

		/// <summary>
		/// Gets or sets a collection of options for grid columns for each field in the record object.
		/// </summary>
		/// <value>
		/// Returns a collection of <see cref="ColumnUpdatingSetting"/> objects which define the update settings of the grid columns.
		/// </value>
		public List<ColumnUpdatingSetting> ColumnSettings
		{
			get
			{
				// The constructor assigns an empty list, so a new instance has a list here until a
				// caller replaces it.
				return this.GetIEnumerable<List<ColumnUpdatingSetting>>("columnSettings");
			}
			set
			{
				this.SetIEnumerable<List<ColumnUpdatingSetting>>("columnSettings", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether pressing the enter key moves the cell selection horizontally after moving vertically in the grid.
		/// </summary>
		/// <value>
		/// Returns a value indicating whether pressing the enter key moves the cell selection horizontally after moving vertically in the grid.
		/// </value>
		public bool? HorizontalMoveOnEnter
		{
			get
			{
				return this.GetBool("horizontalMoveOnEnter");
			}
			set
			{
				this.SetBool("horizontalMoveOnEnter", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the CRUD operations on cells will also take place after pressing the navigation keys.
		/// </summary>
		/// <value>
		/// Returns a value indicating whether the CRUD operations on cells will also take place after pressing the navigation keys.
		/// </value>
		public bool? ExcelNavigationMode
		{
			get
			{
				return this.GetBool("excelNavigationMode");
			}
			set
			{
				this.SetBool("excelNavigationMode", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating a JavaScript function to be invoked upon a successful data submission.
		/// </summary>
		/// <value>
		/// Returns a string value indicating a JavaScript function to be invoked upon a successful data submission.
		/// </value>
		public string SaveChangesSuccessHandler
		{
			get
			{
				// Holds the name of a client-side function as text. Nothing here checks that the
				// function exists.
				return this.GetString("saveChangesSuccessHandler");
			}
			set
			{
				this.SetString("saveChangesSuccessHandler", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating a JavaScript function to be invoked upon a data submission error.
		/// </summary>
		/// <value>
		/// Returns a string value indicating a JavaScript function to be invoked upon a data submission error.
		/// </value>
		public string SaveChangesErrorHandler
		{
			get
			{
				return this.GetString("saveChangesErrorHandler");
			}
			set
			{
				this.SetString("saveChangesErrorHandler", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if all editors are displayed at all times.
		/// </summary>
		/// <value>
		/// Returns a value indicating if all editors are displayed at all times.
		/// Setting it to false will show the editors only if the user is manipulating something in the row.
		/// </value>
		public bool? ShowReadonlyEditors
		{
			get
			{
				return this.GetBool("showReadonlyEditors");
			}
			set
			{
				this.SetBool("showReadonlyEditors", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the swipe length.
		/// </summary>
		/// <value>
		/// Returns a value indicating the swipe length. Use string size (i.e. 100px).
		/// </value>
		public string SwipeDistance
		{
			get
			{
				// Kept as text so a unit such as "100px" stays with the number.
				return this.GetString("swipeDistance");
			}
			set
			{
				this.SetString("swipeDistance", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the grid will wrap to the next row upon reaching the last column.
		/// </summary>
		/// <value>
		/// Returns a value indicating whether the grid will wrap to the next row upon reaching the last column. Set it to false to enhance performance.
		/// </value>
		public bool? WrapAround
		{
			get
			{
				return this.GetBool("wrapAround");
			}
			set
			{
				this.SetBool("wrapAround", value);
			}
		}

		/// <summary>
		///	Gets or sets the row edit dialog options.
		/// </summary>
		/// <value>
		/// Returns an object that defines the options for the RowEditDialog.
		/// </value>
		public RowEditDialogOptions RowEditDialogOptions
		{
			get
			{
				return this.GetModel<RowEditDialogOptions>("rowEditDialogOptions");
			}
			set
			{
				this.SetModel<RowEditDialogOptions>("rowEditDialogOptions", value);
			}
		}

		/// <summary>
		/// Gets or sets the default dialog widget.
		/// </summary>
		/// <value>
		/// Returns a string value indicating the default dialog widget.
		/// </value>
		public string DialogWidget
		{
			get
			{
				return this.GetString("dialogWidget");
			}
			set
			{
				this.SetString("dialogWidget", value);
			}
		}

		/// <summary>
		/// Transforms the grid model's <i>DataSource</i>.
		/// </summary>
		/// <param name="queryString">An object which represents the current query string of the HTTP request.</param>
		/// <param name="grid">The grid model being transformed.</param>
		/// <param name="queryable">When this method returns, contains the value of type System.Linq.IQueryable that is the result of the data source transformation.</param>
		/// <remarks>
		/// This method passes the grid's <i>DataSource</i> to the transformed queryable unchanged.
		/// </remarks>
		public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
		{
			// Updating does not filter, sort or page, so the source passes through unchanged. The
			// cast requires DataSource to be an IQueryable: any other type throws
			// InvalidCastException, and null passes through as null.
			queryable = (IQueryable)grid.DataSource;
		}
	}
}
