using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using Infragistics.Web.Mvc.Framework;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc {
				/// <summary>
				/// Every option except ID and HtmlAttributes is stored under a string key through
				/// the base Get and Set helpers. A getter and its setter must use the same key, or
				/// the value that was set is not the value read back.
				/// </summary>
				public class UploadModel : LocalizationBaseModel {
				public UploadModel()
				 {
				}
							#region Properties

													/// <summary>
				/// Returns or sets the unique id.
				/// </summary>
				public string ID{ get; set; }
													/// <summary>
				///  
				///Can be used to specify additional HTML properties to be rendered on the client side.
				/// </summary>
				public System.Collections.Generic.IDictionary<string, object> HtmlAttributes{ get; set; }
													/// <summary>
				///  
				///Gets or sets the width of the Upload control as string.
				/// </summary>
				public string Width
				{
					// Width is kept as a string so the unit can be part of the value, e.g. "300px"
					// or "100%".
					get { return GetString("width"); }
					set { SetString("width", value); }
				}
													/// <summary>
				///  
				///Gets or sets the height of the Upload control as string.
				/// </summary>
				public string Height
				{
					get { return GetString("height"); }
					set { SetString("height", value); }
				}
													/// <summary>
				///  
				///Gets or sets whether the Upload should start uploading the files immediately after the kind of ‘Add’ operation has finished.
				/// </summary>
				public bool? AutoStartUpload
				{
					get { return GetBool("autostartupload"); }
					set { SetBool("autostartupload", value); }
				}
													/// <summary>
				///  
				///Gets or sets the Label for the “Upload” button.
				/// </summary>
				public string LabelUploadButton
				{
					get { return GetString("labelUploadButton"); }
					set { SetString("labelUploadButton", value); }
				}
													/// <summary>
				///  
				///Gets or sets the Label for the “Add” button.
				/// </summary>
				public string LabelAddButton
				{
					get { return GetString("labelAddButton"); }
					set { SetString("labelAddButton", value); }
				}
													/// <summary>
				///  
				///Gets or sets the Label for the “ClearAll” button.
				/// </summary>
				public string LabelClearAllButton
				{
					get { return GetString("labelClearAllButton"); }
					set { SetString("labelClearAllButton", value); }
				}
													/// <summary>
				///  
				///Gets or sets the label for the summary progress template.
				/// </summary>
				public string LabelSummaryTemplate
				{
					get { return GetString("labelSummaryTemplate"); }
					set { SetString("labelSummaryTemplate", value); }
				}
													/// <summary>
				///  
				///Gets or sets the label for the summary progress bar template.
				/// </summary>
				public string LabelSummaryProgressBarTemplate
				{
					get { return GetString("labelSummaryProgressBarTemplate"); }
					set { SetString("labelSummaryProgressBarTemplate", value); }
				}
													/// <summary>
				///  
				///Gets or sets the label for “Show details” button.
				/// </summary>
				public string LabelShowDetails
				{
					get { return GetString("labelShowDetails"); }
					set { SetString("labelShowDetails", value); }
				}
													/// <summary>
				///  
				///Gets or sets the label for “Hide details” button.
				/// </summary>
				public string LabelHideDetails
				{
					get { return GetString("labelHideDetails"); }
					set { SetString("labelHideDetails", value); }
				}
													/// <summary>
				///  
				///Gets or sets the label of the “remove file” button in the summary progress template.
				/// </summary>
				public string LabelSummaryProgressButtonCancel
				{
					get { return GetString("labelSummaryProgressButtonCancel"); }
					set { SetString("labelSummaryProgressButtonCancel", value); }
				}
													/// <summary>
				///  
				///Gets or sets the label of the “continue previous upload” button in the summary progress template.
				/// </summary>
				public string LabelSummaryProgressButtonContinue
				{
					get { return GetString("labelSummaryProgressButtonContinue"); }
					set { SetString("labelSummaryProgressButtonContinue", value); }
				}
													/// <summary>
				///  
				///Gets or sets the label of the “Done” button.
				/// </summary>
				public string LabelSummaryProgressButtonDone
				{
					get { return GetString("labelSummaryProgressButtonDone"); }
					set { SetString("labelSummaryProgressButtonDone", value); }
				}
													/// <summary>
				///  
				///Gets or sets the label that will be displayed when a file is paused and the user hovers the mouse over the file name or it’s progress bar.
				/// </summary>
				public string LabelProgressBarFileNameContinue
				{
					get { return GetString("labelProgressBarFileNameContinue"); }
					set { SetString("labelProgressBarFileNameContinue", value); }
				}
													/// <summary>
				///  
				///Gets or sets the message that will be displayed to the user if he tries to add a file that is bigger than the maximum file size allowed.
				/// </summary>
				public string ErrorMessageMaxFileSizeExceeded
				{
					get { return GetString("errorMessageMaxFileSizeExceeded"); }
					set { SetString("errorMessageMaxFileSizeExceeded", value); }
				}
													/// <summary>
				///  
				///Gets or sets the message that will be displayed to the user if there is a problem with retrieving information from the the server side upload handling file specified.
				/// </summary>
				public string ErrorMessageGetFileStatus
				{
					get { return GetString("errorMessageGetFileStatus"); }
					set { SetString("errorMessageGetFileStatus", value); }
				}
													/// <summary>
				///  
				///Gets or sets the message that will be displayed to the user if there was a problem with cancelling the upload of a file.
				/// </summary>
				public string ErrorMessageCancelUpload
				{
					get { return GetString("errorMessageCancelUpload"); }
					set { SetString("errorMessageCancelUpload", value); }
				}
													/// <summary>
				///  
				///Gets or sets the message that will be displayed to the user if there are no files added and he clicks the 'Clear all' or 'Upload' button.
				/// </summary>
				public string ErrorMessageNoSuchFile
				{
					get { return GetString("errorMessageNoSuchFile"); }
					set { SetString("errorMessageNoSuchFile", value); }
				}
													/// <summary>
				///  
				///Gets or sets the message that will be displayed to the user if there was a problem with the upload of a file that was not related to the server side upload handler or maximum file size.
				/// </summary>
				public string ErrorMessageOther
				{
					get { return GetString("errorMessageOther"); }
					set { SetString("errorMessageOther", value); }
				}
													/// <summary>
				///  
				///Gets or sets the error message that will be shown when a user select a file that has not allowed extension.
				/// </summary>
				public string ErrorMessageValidatingFileExtension
				{
					get { return GetString("errorMessageValidatingFileExtension"); }
					set { SetString("errorMessageValidatingFileExtension", value); }
				}
													/// <summary>
				///  
				///Gets or sets the message that will be displayed to the user if the the total size of the ajax request, which can contain multiple files, exceeds the allowed form size set on the server.
				/// </summary>
				public string ErrorMessageAJAXRequestFileSize
				{
					get { return GetString("errorMessageAJAXRequestFileSize"); }
					set { SetString("errorMessageAJAXRequestFileSize", value); }
				}
													/// <summary>
				///  
				///Gets or sets the message that will be displayed to the user if the number of files loaded is more than specified in MaxUploadedFiles.
				/// </summary>
				public string ErrorMessageMaxUploadedFiles
				{
					get { return GetString("errorMessageMaxUploadedFiles"); }
					set { SetString("errorMessageMaxUploadedFiles", value); }
				}
													/// <summary>
				///  
				///Gets or sets the message that will be displayed to the user if the current file uploads are more than specified in MaxSimultaneousUploads.
				/// </summary>
				public string ErrorMessageMaxSimultaneousFiles
				{
					get { return GetString("errorMessageMaxSimultaneousFiles"); }
					set { SetString("errorMessageMaxSimultaneousFiles", value); }
				}
													/// <summary>
				///  
				///Gets or sets the url where to upload files to.
				/// </summary>
				public string UploadUrl
				{
					get { return GetString("uploadUrl"); }
					set { SetString("uploadUrl", value); }
				}
													/// <summary>
				///  
				///Gets or sets the url where to upload files to.
				/// </summary>
				public string ProgressUrl
				{
					get { return GetString("progressUrl"); }
					set { SetString("progressUrl", value); }
				}
													/// <summary>
				///  
				///Gets or sets a collection of strings representing file extensions without '.'
				/// </summary>
				public System.Collections.Generic.List<string> AllowedExtensions
				{
					get { return GetIEnumerable<System.Collections.Generic.List<string>>("allowedExtensions"); }
					set { SetIEnumerable<System.Collections.Generic.List<string>>("allowedExtensions", value); }
				}
													/// <summary>
				///  
				///Gets or sets whether the icon of the file should be shown in the displayed item.
				/// </summary>
				public bool? ShowFileExtensionIcon
				{
					get { return GetBool("showFileExtensionIcon"); }
					set { SetBool("showFileExtensionIcon", value); }
				}
													/// <summary>
				///  
				///Gets or sets image files that can be displayed as an icon in the displayed item.
				/// </summary>
				public System.Collections.Generic.List<UploadExtensionIcon> FileExtensionIcons
				{
					// UploadWrapper.FileExtensionIcons calls Clear on this getter's result and
					// then fills it. This getter must therefore return the stored list, not null.
					get { return GetIEnumerable<System.Collections.Generic.List<UploadExtensionIcon>>("fileExtensionIcons"); }
					set { SetIEnumerable<System.Collections.Generic.List<UploadExtensionIcon>>("fileExtensionIcons", value); }
				}
													/// <summary>
				///  
				///Modes from which Upload can be initialized.
				/// </summary>
				public UploadMode? Mode
				{
					get { return GetStringEnum<UploadMode>("mode"); }
					set { SetStringEnum<UploadMode>("mode", value); }
				}
													/// <summary>
				///  
				///Gets or sets whether multiple files can be uploaded simultaneously.
				/// </summary>
				public bool? MultipleFiles
				{
					get { return GetBool("multipleFiles"); }
					set { SetBool("multipleFiles", value); }
				}
													/// <summary>
				///  
				///Gets or sets the maximum number of files that can be uploaded.
				/// </summary>
				public int? MaxUploadedFiles
				{
					// ErrorMessageMaxUploadedFiles holds the text shown when this count is
					// exceeded.
					get { return GetInt("maxUploadedFiles"); }
					set { SetInt("maxUploadedFiles", value); }
				}
													/// <summary>
				///  
				///Gets or sets the maximum number of files that can be simultaneously uploaded.
				/// </summary>
				public int? MaxSimultaneousFilesUploads
				{
					// ErrorMessageMaxSimultaneousFiles holds the text shown when this count is
					// exceeded.
					get { return GetInt("maxSimultaneousFilesUploads"); }
					set { SetInt("maxSimultaneousFilesUploads", value); }
				}
													/// <summary>
				///  
				///Sets the metric by which the file size will be presented. 
				///It can be localized in different cultures (throughout MeasurementSystemType). ShowFileSizeMetric shows the metric styled by the container. Setting Auto will automatically specify the unit of the file size display dependent on the size of the file. Setting Auto throughout localization will automatically specify this size in metric dependent on the culture. Using ‘Auto’ setting only 
				///values up to Exabyte are supported. If using Pre-loaded image setting to Auto will not use the server provided size but will calculate the size again on the client side! 
				///Example: var $upload = $("#uploadElement"), 
				///        metric; 
				///$upload.igUpload("option","fileSizeMetric", "KB"); // set metric for displaying KB.
				/// </summary>
				public UploadSizeMetric? FileSizeMetric
				{
					get { return GetStringEnum<UploadSizeMetric>("fileSizeMetric"); }
					set { SetStringEnum<UploadSizeMetric>("fileSizeMetric", value); }
				}
													/// <summary>
				///  
				///Gets or sets the id of the control if it is located inside a wizard control.
				/// </summary>
				public string ControlId
				{
					get { return GetString("controlId"); }
					set { SetString("controlId", value); }
				}
													/// <summary>
				///  
				///Gets or sets the precision of the size determined by FileSizeMetric displayed.
				/// </summary>
				public int? FileSizeDecimalDisplay
				{
					get { return GetInt("fileSizeDecimalDisplay"); }
					set { SetInt("fileSizeDecimalDisplay", value); }
				}
													/// <summary>
				///  
				///Determines the max file size for add. Sets the OOTB error message on the client if client validation is on. 
				///Works as max file size allowed for selection in Add mode. 
				///If not set it will default to max request length 
				///Causes exception when set higher than http runtime max request length. Remember to set maxRequestLength in httpRuntime node in web.config file. Include default namespaces 
				///when setting max file size to higher value than 2147483647 (max int).
				/// </summary>
				public int? MaxFileSize
				{
					// Declared as int?, so the largest value that fits is 2147483647.
					get { return GetInt("maxFileSize"); }
					set { SetInt("maxFileSize", value); }
				}
						#endregion
				}
/// <summary>
/// Emits a container div, unless an existing element is used, followed by a script. The script
/// calls the igUpload client widget on the element with the model's id and passes the model as
/// JSON.
/// </summary>
internal class UploadRenderer : RendererBase
	{
		UploadModel _model;
		HtmlHelper _helper;

		/// <summary>
		/// Only the model is checked. The helper is used only to generate an id when the model has
		/// none, so a null helper fails only in that case.
		/// </summary>
		public UploadRenderer(HtmlHelper helper, UploadModel model)
		{
			if (model == null)
				throw new ArgumentNullException("model");

			_helper = helper;
			_model = model;
		}

		public string Render(bool useExistingElement = false)
		{
			// The generated id is written back into the model. The div and the script selector
			// then always agree, and a second Render of the same model reuses this id instead of
			// taking the next number.
			if (string.IsNullOrEmpty(_model.ID))
				_model.ID = _helper.GenerateSequentialID("Upload");
						

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// With useExistingElement the page must already hold an element with this id.
			// Otherwise the script's selector matches nothing.
			if (!useExistingElement)
			{
				TagBuilder tag = new TagBuilder("div");
				// The id is merged before HtmlAttributes. MergeAttributes does not replace
				// existing attributes by default, so an "id" entry in HtmlAttributes cannot
				// override the id the script targets.
				tag.MergeAttribute("id", _model.ID);
				tag.MergeAttributes(_model.HtmlAttributes);

				// Normal mode writes both the opening and closing tag, so the widget gets an empty
				// div to build into.
				sb.Append(tag.ToString(TagRenderMode.Normal));
			}
			
			
			sb.Append("\r\n");
			sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
			// The id goes into a '#' selector unchanged, so it must be a plain id without
			// characters that jQuery reads as selector syntax.
			sb.Append("$('#" + _model.ID + "').igUpload(");
			// The model's JSON is the single options argument of the igUpload call.
			sb.Append(_model.ToJson());
			sb.Append(");");
            sb.Append(EndString());
			sb.Append("</script>");

			
			return sb.ToString();
		}

		public override string Resource
		{
			get
			{
				// Name of the client widget this renderer initializes; it matches the igUpload
				// call in Render.
				return "igUpload";
			}
		}
	} //end class
}
