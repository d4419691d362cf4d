namespace Infragistics.Web.Mvc {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Configuration;
    using System.Security;
    using System.Security.Principal;
    using System.Runtime;
    using System.ServiceModel.Dispatcher;
    using System.Xml.XPath;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Xml.Schema;
    using System.IO;


    #region InfragisticsSuite


    public partial class InfragisticsSuite<TModel> {

         /// <summary>
         /// Builds a combo for a field. The selected items come from a SelectListItem sequence or
         /// from a plain value. When model is null, a new wrapper and model are created. When a
         /// model is passed in, no wrapper is created, and the method returns null.
         /// </summary>
         private ComboWrapper InternalSetter(string fullName, 
                               string name, 
                               object value,
                               System.Collections.IEnumerable dataSource, 
                               ComboMultiSelectionSettings multiSelection, 
                               string nullTextLabel, 
                               IDictionary<string, object> htmlAttributes,
                               ComboModel model, 
                               ModelMetadata metadata)
        {
			// fullName becomes the posted input name, so it must be non-empty.
			if (string.IsNullOrEmpty(fullName))
            {
				throw new System.ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}
            // A non-string enumerable value doubles as the data source when none is given. Strings
            // are excluded because a string is itself an IEnumerable of chars.
            if (dataSource == null && !(value is string))
            {
                dataSource = value as System.Collections.IEnumerable;
            }
			ComboWrapper comboWrapper = null;
			if (model == null) {
				comboWrapper = new ComboWrapper(Helper);
				model = comboWrapper.Model;
			}
		
            // The combo is marked not required whenever the view's own model metadata is not
            // required, even if the property's metadata says it is.
            if (metadata != null && !Helper.ViewData.ModelMetadata.IsRequired)
            {
                metadata.IsRequired = false;
            }
			AdjustForDataAnnotations(Helper, model, name, false, false, false, metadata);
			model.InputName = fullName;
			model.ID = name;
			// Multi-selection, placeholder, HTML attributes and data source are applied only to a
			// wrapper created here. A caller-supplied model keeps its own settings.
			if (comboWrapper != null) {
				if (multiSelection != null) {
					comboWrapper.Model.MultiSelectionSettings = multiSelection;
				}
				if (!string.IsNullOrEmpty(nullTextLabel)) {
					comboWrapper.Locale((localeWrapper) => {
						localeWrapper.PlaceHolder(nullTextLabel);
					});
				}
				if (htmlAttributes != null) {
					comboWrapper.HtmlAttributes(htmlAttributes);
				}
				if (dataSource != null) {
					comboWrapper.DataSource(dataSource);
				}
			}
            // The value takes priority over dataSource as the source of SelectListItems.
            // hasSelectData records which of the two supplied them, and that decides below how the
            // selection is applied.
            IEnumerable<SelectListItem> selectData = value as System.Collections.Generic.IEnumerable<SelectListItem>;
            bool hasSelectData = selectData != null;
            if (!hasSelectData) {
                selectData = dataSource as System.Collections.Generic.IEnumerable<SelectListItem>;
            }
            List<object> selectedValues = null;
            if(selectData != null)
            {
                // SelectListItem exposes Value and Text, so these become the combo's value and
                // text keys.
                model.ValueKey = "Value";
                model.TextKey  = "Text";

                foreach(SelectListItem item in selectData)
                {
                    // A null item replaces the list collected so far with an empty one. Selections
                    // before it are dropped, and the empty, non-null list still gets applied
                    // below.
                    if (item == null) {
                        selectedValues = new List<object>();
                        continue;
                    }
                    else if (item.Selected) {
                        // A selected item with a null Value falls back to its Text. An item where
                        // both are null adds nothing.
                        object selectedValue = item.Value;
                        if (selectedValue == null) {
                            selectedValue = item.Text;
                        }
                        if (selectedValue != null) {
                            if (selectedValues == null) {
                                selectedValues = new List<object>();
                            }
                            selectedValues.Add(selectedValue);
                        }
                    }
                }
            }
            if (selectedValues != null) {
                // Selections taken from the value are assigned directly. Selections taken from the
                // data source go through SetInitialSelectedValues.
                if (hasSelectData) {
                    model.SelectedValues = selectedValues;
                } else {
                    model.SetInitialSelectedValues(selectedValues, Helper);
                }
            }
			// A plain value is used as the selection only when it was not a select list and its
			// type is not generic. A string is wrapped as one value instead of being treated as a
			// sequence of chars. Any other non-generic enumerable, such as an array, is used as
			// the list of selected values. A scalar value is wrapped as a single value.
			if (value != null && (!hasSelectData && !value.GetType().IsGenericType))
            {
				if (value is System.Collections.IEnumerable)
                {
					if (value.GetType() == typeof(string)) {
                        model.SelectedValues = new object[] { value };
                    } else {
                        model.SelectedValues = (System.Collections.IEnumerable)value;
                    }
				}
                else
                {
					model.SelectedValues = new object[] {value};
				}
			}
			return comboWrapper;
		}

		#region Dialog

		/// <summary>
		/// Returns an instance of the DialogWrapper component
		/// </summary>
		/// <returns>Returns an instance of DialogWrapper</returns>	
		 public DialogWrapper Dialog() {
			return new DialogWrapper(Helper);
		}
		
		
		
		
		/// <summary>
		/// Returns an instance of the DialogWrapper component with the specified content ID
		/// </summary>
		/// <remarks>
		/// This will be the ID of the html element that contains the content for the dialog.
		/// </remarks>
		 public DialogWrapper Dialog(string contentID) {
			
			DialogWrapper component = new DialogWrapper(Helper);
			if (!string.IsNullOrEmpty(contentID))
				component.ContentID(contentID);
			return component;
		}
		
		
		/// <summary>
		/// Returns an instance of the DialogWrapper component with the specified content ID
		/// </summary>
		/// <remarks>
		/// This will be the ID of the html element that contains the content for the dialog.
		/// </remarks>
		/// <remarks>
		/// This version also allows including additional HTML attributes.
		/// </remarks>
		 public DialogWrapper Dialog(string contentID, IDictionary<string, object> htmlAttributes) {
			DialogWrapper component = new DialogWrapper(Helper);
			
			if (!string.IsNullOrEmpty(contentID))
				component.ContentID(contentID);
			
			if (htmlAttributes != null)
				component.HtmlAttributes(htmlAttributes);
			
			return component;
		}
		
		
		
		#endregion  // Dialog
		
		#region Dialog

		/// <summary>
		/// Returns an instance of the DialogWrapper component with the specified content ID
		/// </summary>
		/// <remarks>
		/// This will be the ID of the html element that contains the content for the dialog.
		/// </remarks>
		/// <param name="contentID">A string representing the contentid</param>
		/// <param name="persistenceInputName">A string containing the persistenceinputname</param>
		/// <returns>Returns an instance of DialogWrapper</returns>	
		 public DialogWrapper Dialog(string contentID, string persistenceInputName) {
			// Delegates with every initial* value null, so only posted form data, if any, shapes
			// the dialog.
			return Dialog( contentID,  persistenceInputName, (IDictionary<string, object>)null,  (string)null,  (string)null,  (string)null,  (DialogState?)null,  (bool?)null,  (int?)null);
		}
		
		
		/// <summary>
		/// Returns an instance of the DialogWrapper component with the specified content ID
		/// </summary>
		/// <remarks>
		/// This will be the ID of the html element that contains the content for the dialog.
		/// </remarks>
		/// <param name="contentID">A string representing the contentid</param>
		/// <param name="persistenceInputName">A string containing the persistenceinputname</param>
		/// <param name="htmlAttributes">A dictionary containing the htmlattributes</param>
		/// <returns>Returns an instance of DialogWrapper</returns>	
		 public DialogWrapper Dialog(string contentID, string persistenceInputName, IDictionary<string, object> htmlAttributes) {
			return Dialog( contentID,  persistenceInputName,  htmlAttributes,  (string)null,  (string)null,  (string)null,  (DialogState?)null,  (bool?)null,  (int?)null);
		}
		
		
		/// <summary>
		/// Returns an instance of the DialogWrapper component with the specified content ID
		/// </summary>
		/// <remarks>
		/// This will be the ID of the html element that contains the content for the dialog.
		/// </remarks>
		/// <param name="contentID">A string representing the contentid</param>
		/// <param name="persistenceInputName">A string containing the persistenceinputname</param>
		/// <param name="initialState">An enumeration value indicating the state of the model</param>
		/// <returns>Returns an instance of DialogWrapper</returns>	
		 public DialogWrapper Dialog(string contentID, string persistenceInputName, DialogState initialState) {
			// The initial state applies only when no form data was posted under
			// persistenceInputName.
			return Dialog( contentID,  persistenceInputName,  (IDictionary<string, object>)null,  (string)null,  (string)null,  (string)null,  (DialogState?)initialState,  (bool?)null,  (int?)null);
		}
		
		
		/// <summary>
		/// Returns an instance of the DialogWrapper component with the specified content ID
		/// </summary>
		/// <remarks>
		/// This will be the ID of the html element that contains the content for the dialog.
		/// </remarks>
		/// <param name="contentID">A string representing the contentid</param>
		/// <param name="persistenceInputName">A string containing the persistenceinputname</param>
		/// <param name="initialPosition">A string containing the initialposition</param>
		/// <param name="initialWidth">A string containing the initialwidth</param>
		/// <param name="initialHeight">A string containing the initialheight</param>
		/// <param name="initialState">An enumeration value indicating the state of the model</param>
		/// <returns>Returns an instance of DialogWrapper</returns>	
		 public DialogWrapper Dialog(string contentID, string persistenceInputName, string initialPosition, string initialWidth, string initialHeight, DialogState? initialState) {
			return Dialog( contentID,  persistenceInputName,  (IDictionary<string, object>)null,  initialPosition,  initialWidth,  initialHeight,  initialState,  (bool?)null,  (int?)null);
		}
		
		
		/// <summary>
		/// Returns an instance of the DialogWrapper component with the specified content ID
		/// </summary>
		/// <remarks>
		/// This will be the ID of the html element that contains the content for the dialog.
		/// </remarks>
		/// <param name="contentID">A string representing the contentid</param>
		/// <param name="persistenceInputName">A string containing the persistenceinputname</param>
		/// <param name="htmlAttributes">A dictionary containing the htmlattributes</param>
		/// <param name="initialPosition">A string containing the initialposition</param>
		/// <param name="initialWidth">A string containing the initialwidth</param>
		/// <param name="initialHeight">A string containing the initialheight</param>
		/// <param name="initialState">An enumeration value indicating the state of the model</param>
		/// <param name="initialPinned">A boolean value indicating whether the initialpinned</param>
		/// <param name="initialZIndex">An Int32 value indicating the initialzindex</param>
		/// <returns>Returns an instance of DialogWrapper</returns>	
		 public DialogWrapper Dialog(string contentID, string persistenceInputName, IDictionary<string, object> htmlAttributes, string initialPosition, string initialWidth, string initialHeight, DialogState? initialState, bool? initialPinned, int? initialZIndex) {
			// The content ID is set before FixViewState and the HTML attributes after it.
			// FixViewState touches only position, size, state, pin, z-index and the input name.
			DialogWrapper component = new DialogWrapper(Helper);
			
			if (!string.IsNullOrEmpty(contentID))
				component.ContentID(contentID);
			
			FixViewState(component.Model, persistenceInputName, initialPosition, initialWidth,
				initialHeight, initialState, initialPinned, initialZIndex);
			
			if (htmlAttributes != null)
				component.HtmlAttributes(htmlAttributes);
			
			return component;
		}
		
		
		
		#endregion  // Dialog
		
		#region Dialog

		/// <summary>
		/// Returns an instance of the DialogRenderer component based on the configured instance of the DialogModel
		/// </summary>
		/// <param name="model">An instance of the DialogModel to use in the rendering</param>
		/// <returns>A component instance based on the configured model</returns>
		 public MvcHtmlString Dialog(DialogModel model) {
			// Rendering requires a model. The version without persistence does not read form data.
			if (model == null) {
				throw new System.ArgumentNullException("model");
			}
			
			return MvcHtmlString.Create(new DialogRenderer(Helper, model).Render (false));
		}
		#endregion  // Dialog
		
		#region Dialog

		/// <summary>
		/// Returns an instance of the DialogRenderer component based on the configured instance of the DialogModel
		/// </summary>
		/// <param name="model">An instance of the DialogModel to use in the rendering</param>
		/// <param name="persistenceInputName">A string containing the persistenceinputname</param>
		/// <returns>A component instance based on the configured model</returns>
		 public MvcHtmlString Dialog(DialogModel model, string persistenceInputName) {
			return Dialog( model,  persistenceInputName,  (string)null,  (string)null,  (string)null,  (DialogState?)null,  (bool?)null,  (int?)null);
		}
		
		
		/// <summary>
		/// Returns an instance of the DialogRenderer component based on the configured instance of the DialogModel
		/// </summary>
		/// <param name="model">An instance of the DialogModel to use in the rendering</param>
		/// <param name="persistenceInputName">A string containing the persistenceinputname</param>
		/// <param name="initialState">An enumeration value indicating the state of the model</param>
		/// <returns>A component instance based on the configured model</returns>
		 public MvcHtmlString Dialog(DialogModel model, string persistenceInputName, DialogState initialState) {
			return Dialog( model,  persistenceInputName,  (string)null,  (string)null,  (string)null,  (DialogState?)initialState,  (bool?)null,  (int?)null);
		}
		
		
		/// <summary>
		/// Returns an instance of the DialogRenderer component based on the configured instance of the DialogModel
		/// </summary>
		/// <param name="model">An instance of the DialogModel to use in the rendering</param>
		/// <param name="persistenceInputName">A string containing the persistenceinputname</param>
		/// <param name="initialPosition">A string containing the initialposition</param>
		/// <param name="initialWidth">A string containing the initialwidth</param>
		/// <param name="initialHeight">A string containing the initialheight</param>
		/// <param name="initialState">An enumeration value indicating the state of the model</param>
		/// <param name="initialPinned">A boolean value indicating whether the initialpinned</param>
		/// <param name="initialZIndex">An Int32 value indicating the initialzindex</param>
		/// <returns>A component instance based on the configured model</returns>
		 public MvcHtmlString Dialog(DialogModel model, string persistenceInputName, string initialPosition, string initialWidth, string initialHeight, DialogState? initialState, bool? initialPinned, int? initialZIndex) {
			if (model == null) {
				throw new System.ArgumentNullException("model");
			}
			
			// Posted form values are merged into the caller's model in place before rendering.
			// Fields the caller already set are kept.
			FixViewState(model, persistenceInputName, initialPosition, initialWidth,
				initialHeight, initialState, initialPinned, initialZIndex);
			
			return MvcHtmlString.Create(new DialogRenderer(Helper, model).Render (false));
		}
		
		
		#endregion  // Dialog
		#region Methods
		/// <summary>
		/// Restores a dialog's position, size, state, pin and z-index from a posted form field
		/// named by name. Nothing happens when name is null or empty. When the field was posted,
		/// its values win over the initial* arguments. When it was not posted, only the non-empty
		/// or non-null initial* arguments are applied.
		/// </summary>
		private void FixViewState(DialogModel model, string name, string initialPosition,
			string initialWidth, string initialHeight, DialogState? initialState, bool? initialPinned, int? initialZIndex)
		{
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			
            NameValueCollection nvc = null;
            
			// This is in a try/catch because in cases like Ajax and other calls might not have the Request stuff which could throw a better exception for the user
            try
            {
                nvc = Helper.ViewContext.HttpContext.Request.Form;
            }
            catch (Exception){}
            var data = (String)null;
            if (nvc != null)
			{
			
				// The persistence input name is recorded only when a form collection is available.
				// Without one, the model gets just the initial* values.
				model.SetInputName(name);
				data = nvc[name];
			}
			
			// A null field means nothing was posted under that name. An empty posted string is not
			// null, so it still goes through parsing, finds no parts and applies no initial*
			// values.
			if (data == null)
			{
				if (!String.IsNullOrEmpty(initialPosition)) {
					model.Position = initialPosition;
				}
				if (!String.IsNullOrEmpty(initialWidth)) {
					model.Width = initialWidth;
				}
				if (!String.IsNullOrEmpty(initialHeight)) {
					model.Height = initialHeight;
				}
				if (initialState != null) {
					model.State = initialState;
				}
				if (initialPinned != null) {
					model.Pinned = initialPinned;
				}
				if (initialZIndex != null) {
					model.ZIndex = initialZIndex;
				}
				
				return;
			}
			
			// The posted value is a ':'-separated list of parts. Each part starts with a
			// one-letter key and the rest is its value. For example "s12:w300px:h200px:z5:p10,20"
			// gives state code 12, width "300px", height "200px", z-index 5 and position 10,20.
			var parts = data.Split(new char[]{':'});
			var count = parts.Length;
			
			int x, y;
			int wholeValue;
			// Parts are walked from last to first. A field is set only while it is still empty, so
			// when a key repeats, the last occurrence wins. A value already on the model, whether
			// set before this call or by an earlier-processed part, is never overwritten.
			while (count-- > 0)
			{
				// Empty parts, such as those made by "::" or a trailing ':', are skipped. This
				// keeps parts[count][0] from indexing an empty string.
				if (!String.IsNullOrEmpty(parts[count]))
				{
					// For a one-character part like "w", Substring(1) yields an empty string
					// rather than throwing.
					data = parts[count].Substring(1);
					switch(parts[count][0])
					{
						case 's':
							// A non-numeric state code leaves both State and Pinned untouched.
							if (Int32.TryParse(data, out wholeValue)) {
								if (model.State == null) {
									// The state code packs two values. The last digit is the
									// DialogState and any value above 9 means pinned. For example
									// 12 gives state 2 and pinned true, and 3 gives state 3 and
									// pinned false.
									model.State = (DialogState) (wholeValue % 10);
								}
								if (model.Pinned == null) {
									model.Pinned = wholeValue > 9;
								}
							} 
							break;
						case 'w':
							if (String.IsNullOrEmpty(model.Width)) {
								model.Width = data;
							}
							break;
						case 'h':
							if (String.IsNullOrEmpty(model.Height)) {
								model.Height = data;
							}
							break;
						case 'z':
							// The z-index is taken only when it parses as an Int32 and no z-index
							// is already set.
							if (model.ZIndex == null && Int32.TryParse(data, out wholeValue)) {
								model.ZIndex = wholeValue;
							}
							break;
						case 'p':
							string[] values = data.Split(new char[] {','} );
							var currentPosition = model.Position;
							// The literal "null" counts as no position, the same as an empty
							// string. Position is applied only when the value holds exactly two
							// integers, "x,y". Anything else, such as "10" or "a,b", is ignored.
							if (String.IsNullOrEmpty(currentPosition) || currentPosition.Equals("null")) {
								if (values.Length == 2 && Int32.TryParse(values[0], out x) && Int32.TryParse(values[1], out y)) {
									model.SetLeftTop(x, y);
								}
							}
							break;
					}
				}
			}
		}
		#endregion  // Methods
		#region DoughnultChart
		private MvcHtmlString SetupDoughnutChart(DoughnutChartModel doughnutChartModel)
		{
            // Renders the chart's markup immediately. The returned HTML string is final and
            // further changes to the model do not affect it.
            return MvcHtmlString.Create(new DoughnutChartRenderer(Helper, doughnutChartModel).Render(false));
		}
		
		/// <summary>
		/// Creates an unconfigured instance of the DoughnutChart component
		/// </summary>
		/// <param name="id">The string representing the id of the doughnutChart.</param>
		/// <param name="doughnutChart">An instance of the DoughnutChart Model.</param>
		/// <returns>An unconfigured instance of the DoughnutChart widget</returns>
		 public MvcHtmlString DoughnutChart(string id, DoughnutChartModel doughnutChart) {
			// A null id and an empty id raise different exceptions: ArgumentNullException for
			// null, ArgumentException with a localized message for empty.
			if (id == null) {
				throw new System.ArgumentNullException("id");
			}

			if (id == string.Empty) {
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (doughnutChart == null) {
				throw new System.ArgumentNullException("DoughnutChartModel");
			}

			doughnutChart.ID = id;
			
			return SetupDoughnutChart(doughnutChart);
		}
		
		/// <summary>
		/// Creates an unconfigured instance of the DoughnutChart component
		/// </summary>
		/// <param name="doughnutChart">An instance of the DoughnutChart Model.</param>
		/// <param name="htmlAttributes">A dictionary containing the html attributes.</param>
		/// <returns>An unconfigured instance of the DoughnutChart widget</returns>
		 public MvcHtmlString DoughnutChart(DoughnutChartModel doughnutChart, IDictionary<string, object> htmlAttributes) {
			if (doughnutChart == null) {
				throw new System.ArgumentNullException("DoughnutChartModel");
			}


			
			// This replaces any attributes already on the model. Passing null clears them.
			doughnutChart.HtmlAttributes = htmlAttributes;
			
			return SetupDoughnutChart(doughnutChart);
		}
		
		/// <summary>
		/// Creates an unconfigured instance of the DoughnutChart component
		/// </summary>
		/// <param name="doughnutChart">An instance of the DoughnutChart Model.</param>
		/// <param name="htmlAttributes">A object containing the html attributes.</param>
		/// <returns>An unconfigured instance of the DoughnutChart widget</returns>
		 public MvcHtmlString DoughnutChart(DoughnutChartModel doughnutChart, object htmlAttributes) {
			if (doughnutChart == null) {
				throw new System.ArgumentNullException("DoughnutChartModel");
			}


			
			// The anonymous object's properties become the attribute dictionary, which replaces
			// any already on the model.
			doughnutChart.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);
			
			return SetupDoughnutChart(doughnutChart);
		}
		
		/// <summary>
		/// Creates an unconfigured instance of the DoughnutChart component
		/// </summary>
		/// <param name="id">The string representing the id of the doughnutChart.</param>
		/// <param name="doughnutChart">An instance of the DoughnutChart Model.</param>
		/// <param name="htmlAttributes">A dictionary containing the html attributes.</param>
		/// <returns>An unconfigured instance of the DoughnutChart widget</returns>
		 public MvcHtmlString DoughnutChart(string id, DoughnutChartModel doughnutChart, IDictionary<string, object> htmlAttributes) {
			if (id == null) {
				throw new System.ArgumentNullException("id");
			}

			if (id == string.Empty) {
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (doughnutChart == null) {
				throw new System.ArgumentNullException("DoughnutChartModel");
			}

			doughnutChart.ID = id;
			// The id is assigned before the attributes. Both overwrite existing values on the
			// model.
			doughnutChart.HtmlAttributes = htmlAttributes;
			
			return SetupDoughnutChart(doughnutChart);
		}
		
		/// <summary>
		/// Creates an unconfigured instance of the DoughnutChart component
		/// </summary>
		/// <param name="id">The string representing the id of the doughnutChart.</param>
		/// <param name="doughnutChart">An instance of the DoughnutChart Model.</param>
		/// <param name="htmlAttributes">A object containing the html attributes.</param>
		/// <returns>An unconfigured instance of the DoughnutChart widget</returns>
		 public MvcHtmlString DoughnutChart(string id, DoughnutChartModel doughnutChart, object htmlAttributes) {
			if (id == null) {
				throw new System.ArgumentNullException("id");
			}

			if (id == string.Empty) {
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (doughnutChart == null) {
				throw new System.ArgumentNullException("DoughnutChartModel");
			}

			doughnutChart.ID = id;
			doughnutChart.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);
			
			return SetupDoughnutChart(doughnutChart);
		}
		
		
		/// <summary>
		/// Creates an unconfigured instance of the DoughnutChart MVC Wrapper
		/// </summary>
		/// <returns>An instance of the DoughnutChart MVC Wrapper</returns>
		 public DoughnutChart<Object> DoughnutChart() {
			return new DoughnutChart<Object>(Helper);
		}

		/// <summary>
		/// Creates an unconfigured instance of the DoughnutChart MVC Wrapper
		/// </summary>
		/// <param name="htmlAttributes">A dictionary containing the html attributes.</param>
		/// <returns>An instance of the DoughnutChart MVC Wrapper</returns>
		 public DoughnutChart<Object> DoughnutChart(IDictionary<string, object> htmlAttributes) {
			// The dictionary is passed through unchanged, and null is handed on as-is.
			return new DoughnutChart<Object>(Helper)
				.HtmlAttributes(htmlAttributes);
		}

		/// <summary>
		/// Creates an unconfigured instance of the DoughnutChart MVC Wrapper
		/// </summary>
		/// <param name="htmlAttributes">A object containing the html attributes.</param>
		/// <returns>An instance of the DoughnutChart MVC Wrapper</returns>
		 public DoughnutChart<Object> DoughnutChart(object htmlAttributes) {
			return new DoughnutChart<Object>(Helper)
				.HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes))
;
		}
		
		#endregion // DoughnultChart

		#region TextEditor
		 public TextEditorWrapper TextEditor() {
			return new TextEditorWrapper(Helper)
;
		}

		 public TextEditorWrapper TextEditor(string id) {
			// The value is looked up in ViewData under the id, which also serves as the input
			// name. This overload does not reject a null or empty id.
			object value = Helper.ViewData.Eval(id);
			return InternalTextEditor(Helper.GetFullName(id), id, value, null, null);
		}
		
		 public TextEditorWrapper TextEditor(string id, string name) {
			// The id must be non-empty. name may be anything; it is resolved to the full prefixed
			// input name and used to look up the value.
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			object value = Helper.ViewData.Eval(name);
			return InternalTextEditor(Helper.GetFullName(name), id, value, null, null);
		}

		 public TextEditorWrapper TextEditor(string id, string name, object value) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalTextEditor(Helper.GetFullName(name), id, value, null, null);
		}

		 public TextEditorWrapper TextEditor(string id, string name, object value, IDictionary<string, object> htmlAttributes) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalTextEditor(Helper.GetFullName(name), id, value, htmlAttributes, null);
		}

		 public TextEditorWrapper TextEditor(string id, string name, object value, object htmlAttributes) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalTextEditor(Helper.GetFullName(name), id, value, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes), null
);
		}

		
		 public TextEditorWrapper TextEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression) {
                return TextEditorFor<TProperty>(expression, (IDictionary<string, object>)null
);
		}

		 public TextEditorWrapper TextEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes) {
			return TextEditorFor<TProperty>(expression, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
		}
		
		 public TextEditorWrapper TextEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes) {
			if (expression == null) {
				throw new System.ArgumentNullException("expression");
			}
			string fullName;
			object value;
			Helper.GetNameValueFromExpression(expression, out fullName, out value);
			// For the expression overloads, the full expression name serves as both the element id
			// and the input name. The metadata is passed on so data annotations can shape the
			// editor.
			return InternalTextEditor(fullName, fullName, value, htmlAttributes, ModelMetadata.FromLambdaExpression<TModel, TProperty>(expression, Helper.ViewData));
		}

		/// <summary>
		/// ID and input name are set only when non-empty, so an empty one leaves the wrapper's
		/// default in place.
		/// </summary>
		private TextEditorWrapper InternalTextEditor(string fullName, string id, object value, IDictionary<string, object> htmlAttributes, ModelMetadata metadata) {
			TextEditorWrapper textEditorWrapper = new TextEditorWrapper(Helper);
			if (!String.IsNullOrEmpty(id)) {
			    textEditorWrapper.ID(id)
;
			}
			if (!String.IsNullOrEmpty(fullName)) {
				textEditorWrapper.InputName(fullName)
;
			}
			if (htmlAttributes != null) {
				textEditorWrapper.HtmlAttributes(htmlAttributes)
;
			}
			string valueString;
			// The value is set only when it converts to a string. A value that fails to convert
			// leaves the editor without an initial value.
			if (ConvertUtils.TryChangeType(value, out valueString)) {
				textEditorWrapper.Value(valueString)
;
			}

			// The annotation adjustment can return a text mode. It is applied only when it is
			// actually a TextEditorTextMode, and any other result is ignored.
			var modeValue = AdjustForDataAnnotations(Helper, textEditorWrapper.Model, id, true, false, false, metadata);
			if (modeValue != null && modeValue is TextEditorTextMode) {
				textEditorWrapper.Model.TextMode = (TextEditorTextMode?)modeValue;
			}
			return textEditorWrapper;
		}
		
		 public MvcHtmlString TextEditor(TextEditorModel model) {
			if (model == null) {
				throw new System.ArgumentNullException("model");
			}
			return MvcHtmlString.Create(new BaseEditorRenderer<TextEditorModel>(Helper, model).Render (false)
);
		}

		 public MvcHtmlString TextEditor(string id, TextEditorModel model) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			if (model == null) {
				throw new System.ArgumentNullException("model");
			}
			// The input name gets the template prefix through GetFullName, while the element id
			// stays the bare id.
			model.InputName = Helper.GetFullName(id);
			model.ID = id;

			var modeValue = AdjustForDataAnnotations(Helper, model, id, true, false, false);
			if (modeValue != null && modeValue is TextEditorTextMode) {
				model.TextMode = (TextEditorTextMode?)modeValue;
			}
			return MvcHtmlString.Create(new BaseEditorRenderer<TextEditorModel>(Helper, model).Render (false)
);
		}
		

		#endregion  // TextEditor
			
		#region MaskEditor
		 public MaskEditorWrapper MaskEditor() {
			return new MaskEditorWrapper(Helper)
;
		}

		 public MaskEditorWrapper MaskEditor(string id) {
			object value = Helper.ViewData.Eval(id);
			return InternalMaskEditor(Helper.GetFullName(id), id, value, null, null);
		}
		
		 public MaskEditorWrapper MaskEditor(string id, string name) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			object value = Helper.ViewData.Eval(name);
			return InternalMaskEditor(Helper.GetFullName(name), id, value, null, null);
		}

		 public MaskEditorWrapper MaskEditor(string id, string name, object value) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalMaskEditor(Helper.GetFullName(name), id, value, null, null);
		}

		 public MaskEditorWrapper MaskEditor(string id, string name, object value, IDictionary<string, object> htmlAttributes) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalMaskEditor(Helper.GetFullName(name), id, value, htmlAttributes, null);
		}

		 public MaskEditorWrapper MaskEditor(string id, string name, object value, object htmlAttributes) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalMaskEditor(Helper.GetFullName(name), id, value, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes), null
);
		}

		
		 public MaskEditorWrapper MaskEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression) {
                return MaskEditorFor<TProperty>(expression, (IDictionary<string, object>)null
);
		}

		 public MaskEditorWrapper MaskEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes) {
			return MaskEditorFor<TProperty>(expression, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
		}
		
		 public MaskEditorWrapper MaskEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes) {
			if (expression == null) {
				throw new System.ArgumentNullException("expression");
			}
			string fullName;
			object value;
			Helper.GetNameValueFromExpression(expression, out fullName, out value);
			return InternalMaskEditor(fullName, fullName, value, htmlAttributes, ModelMetadata.FromLambdaExpression<TModel, TProperty>(expression, Helper.ViewData));
		}

		/// <summary>
		/// The mask editor follows the same steps as the text editor: id, input name, attributes, a
		/// string-converted value, then annotation adjustment and an optional text mode.
		/// </summary>
		private MaskEditorWrapper InternalMaskEditor(string fullName, string id, object value, IDictionary<string, object> htmlAttributes, ModelMetadata metadata) {
			MaskEditorWrapper maskEditorWrapper = new MaskEditorWrapper(Helper);
			if (!String.IsNullOrEmpty(id)) {
			    maskEditorWrapper.ID(id)
;
			}
			if (!String.IsNullOrEmpty(fullName)) {
				maskEditorWrapper.InputName(fullName)
;
			}
			if (htmlAttributes != null) {
				maskEditorWrapper.HtmlAttributes(htmlAttributes)
;
			}
			string valueString;
			if (ConvertUtils.TryChangeType(value, out valueString)) {
				maskEditorWrapper.Value(valueString)
;
			}

			var modeValue = AdjustForDataAnnotations(Helper, maskEditorWrapper.Model, id, true, false, false, metadata);
			if (modeValue != null && modeValue is TextEditorTextMode) {
				maskEditorWrapper.Model.TextMode = (TextEditorTextMode?)modeValue;
			}
			return maskEditorWrapper;
		}
		
		 public MvcHtmlString MaskEditor(MaskEditorModel model) {
			if (model == null) {
				throw new System.ArgumentNullException("model");
			}
			return MvcHtmlString.Create(new BaseEditorRenderer<MaskEditorModel>(Helper, model).Render (false)
);
		}

		 public MvcHtmlString MaskEditor(string id, MaskEditorModel model) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			if (model == null) {
				throw new System.ArgumentNullException("model");
			}
			model.InputName = Helper.GetFullName(id);
			model.ID = id;

			var modeValue = AdjustForDataAnnotations(Helper, model, id, true, false, false);
			if (modeValue != null && modeValue is TextEditorTextMode) {
				model.TextMode = (TextEditorTextMode?)modeValue;
			}
			return MvcHtmlString.Create(new BaseEditorRenderer<MaskEditorModel>(Helper, model).Render (false)
);
		}
		

		#endregion  // MaskEditor
			
		#region NumericEditor
		 public NumericEditorWrapper NumericEditor() {
			return new NumericEditorWrapper(Helper)
;
		}

		 public NumericEditorWrapper NumericEditor(string id) {
			object value = Helper.ViewData.Eval(id);
			return InternalNumericEditor(Helper.GetFullName(id), id, value, null, null);
		}
		
		 public NumericEditorWrapper NumericEditor(string id, string name) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			object value = Helper.ViewData.Eval(name);
			return InternalNumericEditor(Helper.GetFullName(name), id, value, null, null);
		}

		 public NumericEditorWrapper NumericEditor(string id, string name, object value) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalNumericEditor(Helper.GetFullName(name), id, value, null, null);
		}

		 public NumericEditorWrapper NumericEditor(string id, string name, object value, IDictionary<string, object> htmlAttributes) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalNumericEditor(Helper.GetFullName(name), id, value, htmlAttributes, null);
		}

		 public NumericEditorWrapper NumericEditor(string id, string name, object value, object htmlAttributes) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalNumericEditor(Helper.GetFullName(name), id, value, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes), null
);
		}

		
		 public NumericEditorWrapper NumericEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression) {
                return NumericEditorFor<TProperty>(expression, (IDictionary<string, object>)null
);
		}

		 public NumericEditorWrapper NumericEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes) {
			return NumericEditorFor<TProperty>(expression, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
		}
		
		 public NumericEditorWrapper NumericEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes) {
			if (expression == null) {
				throw new System.ArgumentNullException("expression");
			}
			string fullName;
			object value;
			Helper.GetNameValueFromExpression(expression, out fullName, out value);
			return InternalNumericEditor(fullName, fullName, value, htmlAttributes, ModelMetadata.FromLambdaExpression<TModel, TProperty>(expression, Helper.ViewData));
		}

		private NumericEditorWrapper InternalNumericEditor(string fullName, string id, object value, IDictionary<string, object> htmlAttributes, ModelMetadata metadata) {
			NumericEditorWrapper numericEditorWrapper = new NumericEditorWrapper(Helper);
			if (!String.IsNullOrEmpty(id)) {
			    numericEditorWrapper.ID(id)
;
			}
			if (!String.IsNullOrEmpty(fullName)) {
				numericEditorWrapper.InputName(fullName)
;
			}
			if (htmlAttributes != null) {
				numericEditorWrapper.HtmlAttributes(htmlAttributes)
;
			}
			// Unlike the other editors, the numeric editor receives the raw value object with no
			// string conversion, and a null value is passed through as well.
			numericEditorWrapper.Value(value);

			// The numeric editor passes true for the second flag, unlike the text and mask
			// editors, and its return value is not used.
			AdjustForDataAnnotations(Helper, numericEditorWrapper.Model, id, true, true, false, metadata);
			return numericEditorWrapper;
		}
		
		 public MvcHtmlString NumericEditor(NumericEditorModel model) {
			if (model == null) {
				throw new System.ArgumentNullException("model");
			}
			return MvcHtmlString.Create(new BaseEditorRenderer<NumericEditorModel>(Helper, model).Render (false)
);
		}

		 public MvcHtmlString NumericEditor(string id, NumericEditorModel model) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			if (model == null) {
				throw new System.ArgumentNullException("model");
			}
			model.InputName = Helper.GetFullName(id);
			model.ID = id;

			// The shorter AdjustForDataAnnotations overload is used here, without metadata.
			AdjustForDataAnnotations(Helper, model, id, true, true);
			return MvcHtmlString.Create(new BaseEditorRenderer<NumericEditorModel>(Helper, model).Render (false)
);
		}
		

		#endregion  // NumericEditor
			
		#region PercentEditor
		 public PercentEditorWrapper PercentEditor() {
			return new PercentEditorWrapper(Helper)
;
		}

		 public PercentEditorWrapper PercentEditor(string id) {
			object value = Helper.ViewData.Eval(id);
			return InternalPercentEditor(Helper.GetFullName(id), id, value, null, null);
		}
		
		 public PercentEditorWrapper PercentEditor(string id, string name) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			object value = Helper.ViewData.Eval(name);
			return InternalPercentEditor(Helper.GetFullName(name), id, value, null, null);
		}

		 public PercentEditorWrapper PercentEditor(string id, string name, object value) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalPercentEditor(Helper.GetFullName(name), id, value, null, null);
		}

		 public PercentEditorWrapper PercentEditor(string id, string name, object value, IDictionary<string, object> htmlAttributes) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalPercentEditor(Helper.GetFullName(name), id, value, htmlAttributes, null);
		}

		 public PercentEditorWrapper PercentEditor(string id, string name, object value, object htmlAttributes) {
			if (String.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("id");
			}
			return InternalPercentEditor(Helper.GetFullName(name), id, value, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes), null
);
		}

		
		 public PercentEditorWrapper PercentEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression) {
                return PercentEditorFor<TProperty>(expression, (IDictionary<string, object>)null
);
		}

		 public PercentEditorWrapper PercentEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes) {
			return PercentEditorFor<TProperty>(expression, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
		}
		
		 public PercentEditorWrapper PercentEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes) {
			if (expression == null) {
				throw new System.ArgumentNullException("expression");
			}
			string fullName;
			object value;
			Helper.GetNameValueFromExpression(expression, out fullName, out value);
			return InternalPercentEditor(fullName, fullName, value, htmlAttributes, ModelMetadata.FromLambdaExpression<TModel, TProperty>(expression, Helper.ViewData));
		}

		private PercentEditorWrapper InternalPercentEditor(string fullName, string id, object value, IDictionary<string, object> htmlAttributes, ModelMetadata metadata) {
			PercentEditorWrapper percentEditorWrapper = new PercentEditorWrapper(Helper);
			if (!String.IsNullOrEmpty(id)) {
			    percentEditorWrapper.ID(id)
;
			}
			if (!String.IsNullOrEmpty(fullName)) {
				percentEditorWrapper.InputName(fullName)
;
			}
			if (htmlAttributes != null) {
				percentEditorWrapper.HtmlAttributes(htmlAttributes)
;
			}
			// The percent editor converts the value to a string like the text editor does, but
			// adjusts annotations with the same flags as the numeric editor.
			string valueString;
			if (ConvertUtils.TryChangeType(value, out valueString)) {
				percentEditorWrapper.Value(valueString)
;
			}

			AdjustForDataAnnotations(Helper, percentEditorWrapper.Model, id, true, true, false, metadata);
			return percentEditorWrapper;
		}
		#endregion  // PercentEditor
	}
	#endregion  // InfragisticsSuite
}
