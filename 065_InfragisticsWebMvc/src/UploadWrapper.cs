using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Fluent builder for one upload widget. Every setter writes one option into Model and returns
	/// this, so calls can chain. Render turns the collected Model into markup and script.
	/// </summary>
	public class UploadWrapper : LocalizationBaseWrapper<UploadModel, UploadWrapper>
	{
		
			HtmlHelper _helper;

			/// <summary>
			/// Each wrapper creates its own UploadModel, so options never carry over between two
			/// widgets on one page. The helper is only handed to the renderer.
			/// </summary>
			public UploadWrapper(HtmlHelper helper)
			{
				_helper = helper;
				Model = new UploadModel();
			}

						#region Properties


						/// <summary>
			/// Sets the unique id.
			/// </summary>
			/// <param name="id">The unique id </param>
			public UploadWrapper ID(string id)
			{
				// A null or empty id is allowed. The renderer then generates one from the prefix
				// "Upload", e.g. Upload1 for the first such widget in a request.
				Model.ID = id;
				return this;
			}
										/// <summary>
			/// Can be used to specify additional HTML properties to be rendered on the client side.
			/// </summary>
			public UploadWrapper HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes)
			{
				// This replaces any earlier dictionary rather than merging into it. An "id" entry
				// here does not change the widget id.
				Model.HtmlAttributes = htmlAttributes;
				return this;
			}
										/// <summary>
			/// Sets the width of the Upload control as string.
			/// </summary>
			/// <param name="width">The width of the Upload control as string.</param>
			public UploadWrapper Width(string width)
			{
				// The string is passed on unchanged, so a unit can be included, e.g. "300px".
				Model.Width = width;
				return this;
			}
										/// <summary>
			/// Sets the height of the Upload control as string.
			/// </summary>
			/// <param name="height">The height of the Upload control as string.</param>
			public UploadWrapper Height(string height)
			{
				Model.Height = height;
				return this;
			}
										/// <summary>
			/// Sets whether the Upload should start uploading the files immediately after the kind of ‘Add’ operation has finished.
			/// </summary>
			/// <param name="autoStartUpload">Whether the Upload should start uploading the files immediately after the kind of ‘Add’ operation has finished.</param>
			public UploadWrapper AutoStartUpload(bool? autoStartUpload)
			{
				// The parameter is nullable, so the same call can also set the option back to
				// null.
				Model.AutoStartUpload = autoStartUpload;
				return this;
			}
										/// <summary>
			/// Sets the Label for the “Upload” button.
			/// </summary>
			/// <param name="labelUploadButton">The Label for the “Upload” button.</param>
			public UploadWrapper LabelUploadButton(string labelUploadButton)
			{
				Model.LabelUploadButton = labelUploadButton;
				return this;
			}
										/// <summary>
			/// Sets the Label for the “Add” button.
			/// </summary>
			/// <param name="labelAddButton">The Label for the “Add” button.</param>
			public UploadWrapper LabelAddButton(string labelAddButton)
			{
				Model.LabelAddButton = labelAddButton;
				return this;
			}
										/// <summary>
			/// Sets the Label for the “ClearAll” button.
			/// </summary>
			/// <param name="labelClearAllButton">The Label for the “ClearAll” button.</param>
			public UploadWrapper LabelClearAllButton(string labelClearAllButton)
			{
				Model.LabelClearAllButton = labelClearAllButton;
				return this;
			}
										/// <summary>
			/// Sets the label for the summary progress template.
			/// </summary>
			/// <param name="labelSummaryTemplate">The label for the summary progress template.</param>
			public UploadWrapper LabelSummaryTemplate(string labelSummaryTemplate)
			{
				Model.LabelSummaryTemplate = labelSummaryTemplate;
				return this;
			}
										/// <summary>
			/// Sets the label for the summary progress bar template.
			/// </summary>
			/// <param name="labelSummaryProgressBarTemplate">The label for the summary progress bar template.</param>
			public UploadWrapper LabelSummaryProgressBarTemplate(string labelSummaryProgressBarTemplate)
			{
				Model.LabelSummaryProgressBarTemplate = labelSummaryProgressBarTemplate;
				return this;
			}
										/// <summary>
			/// Sets the label for “Show details” button.
			/// </summary>
			/// <param name="labelShowDetails">The label for “Show details” button.</param>
			public UploadWrapper LabelShowDetails(string labelShowDetails)
			{
				Model.LabelShowDetails = labelShowDetails;
				return this;
			}
										/// <summary>
			/// Sets the label for “Hide details” button.
			/// </summary>
			/// <param name="labelHideDetails">The label for “Hide details” button.</param>
			public UploadWrapper LabelHideDetails(string labelHideDetails)
			{
				Model.LabelHideDetails = labelHideDetails;
				return this;
			}
										/// <summary>
			/// Sets the label of the “remove file” button in the summary progress template.
			/// </summary>
			/// <param name="labelSummaryProgressButtonCancel">The label of the “remove file” button in the summary progress template.</param>
			public UploadWrapper LabelSummaryProgressButtonCancel(string labelSummaryProgressButtonCancel)
			{
				Model.LabelSummaryProgressButtonCancel = labelSummaryProgressButtonCancel;
				return this;
			}
										/// <summary>
			/// Sets the label of the “continue previous upload” button in the summary progress template.
			/// </summary>
			/// <param name="labelSummaryProgressButtonContinue">The label of the “continue previous upload” button in the summary progress template.</param>
			public UploadWrapper LabelSummaryProgressButtonContinue(string labelSummaryProgressButtonContinue)
			{
				Model.LabelSummaryProgressButtonContinue = labelSummaryProgressButtonContinue;
				return this;
			}
										/// <summary>
			/// Sets the label of the “Done” button.
			/// </summary>
			/// <param name="labelSummaryProgressButtonDone">The label of the “Done” button.</param>
			public UploadWrapper LabelSummaryProgressButtonDone(string labelSummaryProgressButtonDone)
			{
				Model.LabelSummaryProgressButtonDone = labelSummaryProgressButtonDone;
				return this;
			}
										/// <summary>
			/// Sets the label that will be displayed when a file is paused and the user hovers the mouse over the file name or it’s progress bar.
			/// </summary>
			/// <param name="labelProgressBarFileNameContinue">The label that will be displayed when a file is paused and the user hovers the mouse over the file name or it’s progress bar.</param>
			public UploadWrapper LabelProgressBarFileNameContinue(string labelProgressBarFileNameContinue)
			{
				Model.LabelProgressBarFileNameContinue = labelProgressBarFileNameContinue;
				return this;
			}
										/// <summary>
			/// Sets the message that will be displayed to the user if he tries to add a file that is bigger than the maximum file size allowed.
			/// </summary>
			/// <param name="errorMessageMaxFileSizeExceeded">The message that will be displayed to the user if he tries to add a file that is bigger than the maximum file size allowed.</param>
			public UploadWrapper ErrorMessageMaxFileSizeExceeded(string errorMessageMaxFileSizeExceeded)
			{
				Model.ErrorMessageMaxFileSizeExceeded = errorMessageMaxFileSizeExceeded;
				return this;
			}
										/// <summary>
			/// Sets the message that will be displayed to the user if there is a problem with retrieving information from the the server side upload handling file specified.
			/// </summary>
			/// <param name="errorMessageGetFileStatus">The message that will be displayed to the user if there is a problem with retrieving information from the the server side upload handling file specified.</param>
			public UploadWrapper ErrorMessageGetFileStatus(string errorMessageGetFileStatus)
			{
				Model.ErrorMessageGetFileStatus = errorMessageGetFileStatus;
				return this;
			}
										/// <summary>
			/// Sets the message that will be displayed to the user if there was a problem with cancelling the upload of a file.
			/// </summary>
			/// <param name="errorMessageCancelUpload">The message that will be displayed to the user if there was a problem with cancelling the upload of a file.</param>
			public UploadWrapper ErrorMessageCancelUpload(string errorMessageCancelUpload)
			{
				Model.ErrorMessageCancelUpload = errorMessageCancelUpload;
				return this;
			}
										/// <summary>
			/// Sets the message that will be displayed to the user if there are no files added and he clicks the 'Clear all' or 'Upload' button.
			/// </summary>
			/// <param name="errorMessageNoSuchFile">The message that will be displayed to the user if there are no files added and he clicks the 'Clear all' or 'Upload' button.</param>
			public UploadWrapper ErrorMessageNoSuchFile(string errorMessageNoSuchFile)
			{
				Model.ErrorMessageNoSuchFile = errorMessageNoSuchFile;
				return this;
			}
										/// <summary>
			/// Sets the message that will be displayed to the user if there was a problem with the upload of a file that was not related to the server side upload handler or maximum file size.
			/// </summary>
			/// <param name="errorMessageOther">The message that will be displayed to the user if there was a problem with the upload of a file that was not related to the server side upload handler or maximum file size.</param>
			public UploadWrapper ErrorMessageOther(string errorMessageOther)
			{
				Model.ErrorMessageOther = errorMessageOther;
				return this;
			}
										/// <summary>
			/// Sets the error message that will be shown when a user select a file that has not allowed extension.
			/// </summary>
			/// <param name="errorMessageValidatingFileExtension">The error message that will be shown when a user select a file that has not allowed extension.</param>
			public UploadWrapper ErrorMessageValidatingFileExtension(string errorMessageValidatingFileExtension)
			{
				Model.ErrorMessageValidatingFileExtension = errorMessageValidatingFileExtension;
				return this;
			}
										/// <summary>
			/// Sets the message that will be displayed to the user if the the total size of the ajax request, which can contain multiple files, exceeds the allowed form size set on the server.
			/// </summary>
			/// <param name="errorMessageAJAXRequestFileSize">The message that will be displayed to the user if the the total size of the ajax request, which can contain multiple files, exceeds the allowed form size set on the server.</param>
			public UploadWrapper ErrorMessageAJAXRequestFileSize(string errorMessageAJAXRequestFileSize)
			{
				Model.ErrorMessageAJAXRequestFileSize = errorMessageAJAXRequestFileSize;
				return this;
			}
										/// <summary>
			/// Sets the message that will be displayed to the user if the number of files loaded is more than specified in MaxUploadedFiles.
			/// </summary>
			/// <param name="errorMessageMaxUploadedFiles">The message that will be displayed to the user if the number of files loaded is more than specified in MaxUploadedFiles.</param>
			public UploadWrapper ErrorMessageMaxUploadedFiles(string errorMessageMaxUploadedFiles)
			{
				Model.ErrorMessageMaxUploadedFiles = errorMessageMaxUploadedFiles;
				return this;
			}
										/// <summary>
			/// Sets the message that will be displayed to the user if the current file uploads are more than specified in MaxSimultaneousUploads.
			/// </summary>
			/// <param name="errorMessageMaxSimultaneousFiles">The message that will be displayed to the user if the current file uploads are more than specified in MaxSimultaneousUploads.</param>
			public UploadWrapper ErrorMessageMaxSimultaneousFiles(string errorMessageMaxSimultaneousFiles)
			{
				Model.ErrorMessageMaxSimultaneousFiles = errorMessageMaxSimultaneousFiles;
				return this;
			}
										/// <summary>
			/// Sets the url where to upload files to.
			/// </summary>
			/// <param name="uploadUrl">The url where to upload files to.</param>
			public UploadWrapper UploadUrl(string uploadUrl)
			{
				// UploadUrl and ProgressUrl are stored under different keys, so setting one never
				// sets the other.
				Model.UploadUrl = uploadUrl;
				return this;
			}
										/// <summary>
			/// Sets the url where to upload files to.
			/// </summary>
			/// <param name="progressUrl">The url where to upload files to.</param>
			public UploadWrapper ProgressUrl(string progressUrl)
			{
				Model.ProgressUrl = progressUrl;
				return this;
			}
										/// <summary>
			/// Sets a collection of strings representing file extensions without '.'
			/// </summary>
			/// <param name="allowedExtensions">A collection of strings representing file extensions without '.'</param>
			public UploadWrapper AllowedExtensions(System.Collections.Generic.List<string> allowedExtensions)
			{
				Model.AllowedExtensions = allowedExtensions;
				return this;
			}
										/// <summary>
			/// Sets whether the icon of the file should be shown in the displayed item.
			/// </summary>
			/// <param name="showFileExtensionIcon">Whether the icon of the file should be shown in the displayed item.</param>
			public UploadWrapper ShowFileExtensionIcon(bool? showFileExtensionIcon)
			{
				Model.ShowFileExtensionIcon = showFileExtensionIcon;
				return this;
			}
										/// <summary>
			/// Sets image files that can be displayed as an icon in the displayed item.
			/// </summary>
			/// <param name="builderAction">image files that can be displayed as an icon in the displayed item.</param>
			public UploadWrapper FileExtensionIcons(Action<UploadExtensionIconBuilder> builderAction)
			{
				// Clearing first makes each call replace the icon list instead of adding to it.
				// The builder then writes into that same list.
				Model.FileExtensionIcons.Clear();
				UploadExtensionIconBuilder builder = new UploadExtensionIconBuilder(this.Model.FileExtensionIcons);
				// A null builderAction throws here, after the list has already been cleared, so
				// the earlier icons are lost.
				builderAction.Invoke(builder);

				return this;
			}
										/// <summary>
			/// Modes from which Upload can be initialized.
			/// </summary>
			/// <param name="mode">Modes from which Upload can be initialized.</param>
			public UploadWrapper Mode(UploadMode? mode)
			{
				Model.Mode = mode;
				return this;
			}
										/// <summary>
			/// Sets whether multiple files can be uploaded simultaneously.
			/// </summary>
			/// <param name="multipleFiles">Whether multiple files can be uploaded simultaneously.</param>
			public UploadWrapper MultipleFiles(bool? multipleFiles)
			{
				Model.MultipleFiles = multipleFiles;
				return this;
			}
										/// <summary>
			/// Sets the maximum number of files that can be uploaded.
			/// </summary>
			/// <param name="maxUploadedFiles">The maximum number of files that can be uploaded.</param>
			public UploadWrapper MaxUploadedFiles(int? maxUploadedFiles)
			{
				// Pairs with ErrorMessageMaxUploadedFiles, the text shown when this count is
				// exceeded.
				Model.MaxUploadedFiles = maxUploadedFiles;
				return this;
			}
										/// <summary>
			/// Sets the maximum number of files that can be simultaneously uploaded.
			/// </summary>
			/// <param name="maxSimultaneousFilesUploads">The maximum number of files that can be simultaneously uploaded.</param>
			public UploadWrapper MaxSimultaneousFilesUploads(int? maxSimultaneousFilesUploads)
			{
				// Pairs with ErrorMessageMaxSimultaneousFiles, the text shown when this count is
				// exceeded.
				Model.MaxSimultaneousFilesUploads = maxSimultaneousFilesUploads;
				return this;
			}
										/// <summary>
			/// Sets the metric by which the file size will be presented. 
			/// It can be localized in different cultures (throughout MeasurementSystemType). ShowFileSizeMetric shows the metric styled by the container. Setting Auto will automatically specify the unit of the file size display dependent on the size of the file. Setting Auto throughout localization will automatically specify this size in metric dependent on the culture. Using ‘Auto’ setting only 
			/// values up to Exabyte are supported. If using Pre-loaded image setting to Auto will not use the server provided size but will calculate the size again on the client side! 
			/// Example: var $upload = $(“#uploadElement”), 
			///         metric; 
			/// $upload.igUpload(“option”,”fileSizeMetric”, “KB”); // set metric for displaying KB.
			/// </summary>
			/// <param name="fileSizeMetric">The metric by which the file size will be presented. 
			/// It can be localized in different cultures (throughout MeasurementSystemType). ShowFileSizeMetric shows the metric styled by the container. Setting Auto will automatically specify the unit of the file size display dependent on the size of the file. Setting Auto throughout localization will automatically specify this size in metric dependent on the culture. Using ‘Auto’ setting only 
			/// values up to Exabyte are supported. If using Pre-loaded image setting to Auto will not use the server provided size but will calculate the size again on the client side! 
			/// Example: var $upload = $(“#uploadElement”), 
			///         metric; 
			/// $upload.igUpload(“option”,”fileSizeMetric”, “KB”); // set metric for displaying KB.</param>
			public UploadWrapper FileSizeMetric(UploadSizeMetric? fileSizeMetric)
			{
				Model.FileSizeMetric = fileSizeMetric;
				return this;
			}
										/// <summary>
			/// Sets the id of the control if it is located inside a wizard control.
			/// </summary>
			/// <param name="controlId">The id of the control if it is located inside a wizard control.</param>
			public UploadWrapper ControlId(string controlId)
			{
				Model.ControlId = controlId;
				return this;
			}
										/// <summary>
			/// Sets the precision of the size determined by FileSizeMetric displayed.
			/// </summary>
			/// <param name="fileSizeDecimalDisplay">The precision of the size determined by FileSizeMetric displayed.</param>
			public UploadWrapper FileSizeDecimalDisplay(int? fileSizeDecimalDisplay)
			{
				Model.FileSizeDecimalDisplay = fileSizeDecimalDisplay;
				return this;
			}
										/// <summary>
			/// Determines the max file size for add. Sets the OOTB error message on the client if client validation is on. 
			/// Works as max file size allowed for selection in Add mode. 
			/// If not set it will default to max request length 
			/// Causes exception when set higher than http runtime max request length. Remember to set maxRequestLength in httpRuntime node in web.config file. Include default namespaces 
			/// when setting max file size to higher value than 2147483647 (max int).
			/// </summary>
			/// <param name="maxFileSize">Determines the max file size for add. Sets the OOTB error message on the client if client validation is on. 
			/// Works as max file size allowed for selection in Add mode. 
			/// If not set it will default to max request length 
			/// Causes exception when set higher than http runtime max request length. Remember to set maxRequestLength in httpRuntime node in web.config file. Include default namespaces 
			/// when setting max file size to higher value than 2147483647 (max int).</param>
			public UploadWrapper MaxFileSize(int? maxFileSize)
			{
				// The parameter is int?, so sizes above 2147483647 cannot be given through this
				// call.
				Model.MaxFileSize = maxFileSize;
				return this;
			}
										/// <summary>
			/// Sets a set of client events
			/// </summary>
			/// <param name="clientEvents">Event names mapped to the names of their handlers</param>
			public UploadWrapper ClientEvents(Dictionary<string, string> clientEvents)
			{
				// This replaces every client event set so far, including ones added earlier with
				// AddClientEvent. Call it before AddClientEvent to keep both.
				Model.ClientEvents = clientEvents;
				
				return this;
			}

			/// <summary>
			/// Adds a client event
			/// </summary>
			/// <param name="eventName">Name of the client event</param>
			/// <param name="eventHandler">Name of the event handler</param>
			public UploadWrapper AddClientEvent(string eventName, string eventHandler)
			{
				// Adds one entry to the current event map. The handler is given as the name of a
				// client function, not as script.
				Model.AddClientEvent(eventName, eventHandler);
				return this;
			}
						#endregion
	#region Render

		public MvcHtmlString Render()
		{
			// A new renderer is built on each call, but a generated id is stored in Model.
			// Rendering the same wrapper twice therefore puts the same id on the page twice.
			// MvcHtmlString marks the output as already encoded, so the div and script are written
			// unescaped.
			return MvcHtmlString.Create(new UploadRenderer(_helper, Model).Render());
			
		}


		#endregion
	}
}
