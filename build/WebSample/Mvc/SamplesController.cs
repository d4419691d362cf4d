using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Mobile;

namespace Infragistics.WebSample.Mvc
{
	/// <summary>
	/// The example pages of the MVC helpers and the data actions their widgets call.
	/// </summary>
	public class SamplesController : Controller
	{
		public ActionResult Editors()
		{
			return View(new Person { Name = "Ann", Age = 30 });
		}

		public ActionResult Widgets()
		{
			return View(SampleData.Products());
		}

		[GridDataSourceAction]
		public ActionResult GridData()
		{
			return View(SampleData.Products());
		}

		[ComboDataSourceAction]
		public ActionResult ComboData()
		{
			return View(SampleData.Products());
		}

		[ListViewDataSourceAction]
		public ActionResult ListViewData()
		{
			return View(SampleData.Products());
		}

		/// <summary>
		/// The tree's load-on-demand requests: the children of the node at path, with the
		/// bindings the client sends.
		/// </summary>
		public ActionResult TreeData(string path, string binding)
		{
			TreeModel model = new TreeModel();
			model.DataSource = SampleData.Categories().AsQueryable();
			return model.GetData(path, binding);
		}

		/// <summary>
		/// Receives an uploaded file under the client's key, registering it with the progress
		/// manager that the status handler asks, and stores it in ~/Uploads. A post with no file
		/// gets the handler's answer for an upload it does not know.
		/// </summary>
		[HttpPost]
		public ActionResult Upload(string key)
		{
			if (Request.Files.Count == 0)
				return Content(UploadProgressManager.Instance.CommandGetStatus(key), "application/json");
			HttpPostedFileBase file = Request.Files[0];
			UploadInfo info = new UploadInfo(Path.GetFileName(file.FileName), file.ContentLength, file.InputStream);
			UploadProgressManager.Instance.AddUploadInfo(key, info);
			file.SaveAs(Path.Combine(Server.MapPath("~/Uploads"), info.FileName));
			info.BytesUploaded = file.ContentLength;
			info.Status = UploadStatus.Finished;
			return new EmptyResult();
		}
	}
}
