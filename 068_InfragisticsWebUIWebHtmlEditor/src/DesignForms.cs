namespace Infragistics.WebUI.WebHtmlEditor
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Designer dialog that lists the files of a directory with the given extensions (images of
	/// the editor's image directory, localization XML files) and returns the one picked.
	/// </summary>
	internal class FileListForm : Form
	{
		private ListBox lstFiles;
		private Button cmdOK;
		private Button cmdCancel;
		private string directory;

		internal FileListForm(string directory, string title, string[] extensions)
		{
			// A null directory becomes empty, which Directory.Exists rejects, so the list stays
			// empty.
			this.directory = directory == null ? string.Empty : directory;
			this.Text = title;
			this.ClientSize = new Size(300, 320);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;

			this.lstFiles = new ListBox();
			this.lstFiles.SetBounds(8, 8, 284, 264);
			// A double-click closes the dialog with OK only when an item is selected.
			this.lstFiles.DoubleClick += delegate { if (this.lstFiles.SelectedItem != null) this.DialogResult = DialogResult.OK; };
			this.cmdOK = new Button();
			this.cmdOK.Text = "OK";
			this.cmdOK.SetBounds(136, 284, 75, 24);
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdCancel = new Button();
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.SetBounds(217, 284, 75, 24);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this.lstFiles, this.cmdOK, this.cmdCancel });
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;

			string local = this.directory;
			// Paths starting with "/" or "~" are mapped to a physical path. If the mapping throws,
			// the path is kept as given.
			if (local.StartsWith("/") || local.StartsWith("~"))
			{
				try
				{
					local = new VirtualPathConversion().ConvertVirtualToPhysicalPath(local, null);
				}
				catch (Exception)
				{
				}
			}
			try
			{
				if (Directory.Exists(local))
				{
					ArrayList names = new ArrayList();
					foreach (string ext in extensions)
						foreach (string file in Directory.GetFiles(local, "*." + ext.TrimStart('.', '*')))
							names.Add(Path.GetFileName(file));
					// The names of all extensions are sorted together. Items are added only after
					// every lookup has succeeded, so a failure leaves the list empty rather than
					// partly filled.
					names.Sort();
					foreach (string name in names)
						this.lstFiles.Items.Add(name);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>The file picked, or an empty string.</summary>
		internal string SelectedFile
		{
			// With no selection this returns an empty string.
			get { return this.lstFiles.SelectedItem == null ? string.Empty : (string)this.lstFiles.SelectedItem; }
		}
	}

	/// <summary>
	/// Designer dialog that edits one of the editor's lists in place: a list of strings (font
	/// names, sizes, special characters) or a name/value list (formats, styles; "name=value").
	/// </summary>
	internal class FontListForm : Form
	{
		private TextBox txtList;
		private ICollection list;

		internal FontListForm(ICollection list)
		{
			this.list = list;
			this.Text = "Edit List";
			this.ClientSize = new Size(300, 320);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;

			Label lbl = new Label();
			lbl.Text = "One entry per line:";
			lbl.SetBounds(8, 8, 284, 16);
			this.txtList = new TextBox();
			this.txtList.Multiline = true;
			this.txtList.ScrollBars = ScrollBars.Vertical;
			this.txtList.SetBounds(8, 28, 284, 244);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(136, 284, 75, 24);
			// The OK button has no DialogResult of its own; the handler sets it after writing the
			// list back, so Cancel leaves the list untouched.
			ok.Click += new EventHandler(this.cmdOK_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.SetBounds(217, 284, 75, 24);
			cancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { lbl, this.txtList, ok, cancel });
			this.CancelButton = cancel;

			ArrayList lines = new ArrayList();
			// A NameValueCollection is checked first and shown as "name=value" lines; any other
			// collection is shown one item per line.
			NameValueCollection nv = list as NameValueCollection;
			if (nv != null)
			{
				foreach (string key in nv.AllKeys)
					lines.Add(key + "=" + nv[key]);
			}
			else if (list != null)
			{
				foreach (object o in list)
					lines.Add(o == null ? string.Empty : o.ToString());
			}
			this.txtList.Lines = (string[])lines.ToArray(typeof(string));
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// Collections that are neither a NameValueCollection nor an IList are left unchanged
			// on OK.
			NameValueCollection nv = this.list as NameValueCollection;
			IList il = this.list as IList;
			// The list is cleared first, so the text box replaces the whole list, and blank lines
			// are dropped.
			if (nv != null)
				nv.Clear();
			else if (il != null)
				il.Clear();
			foreach (string line in this.txtList.Lines)
			{
				if (line.Trim().Length == 0)
					continue;
				if (nv != null)
				{
					// The line is split at its first "=", so "a=b=c" gives name "a" and value
					// "b=c". A line with no "=", or one starting with it, is added with the whole
					// line as both name and value.
					int eq = line.IndexOf('=');
					if (eq > 0)
						nv.Add(line.Substring(0, eq), line.Substring(eq + 1));
					else
						nv.Add(line, line);
				}
				else if (il != null)
				{
					il.Add(line);
				}
			}
			this.DialogResult = DialogResult.OK;
		}
	}

	/// <summary>Designer dialog that asks for the text of a new drop-down entry.</summary>
	internal class NewDropDownItemForm : Form
	{
		internal TextBox txtText;

		internal NewDropDownItemForm()
		{
			this.Text = "New Item";
			this.ClientSize = new Size(280, 80);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			Label lbl = new Label();
			lbl.Text = "Text:";
			lbl.SetBounds(8, 12, 40, 16);
			this.txtText = new TextBox();
			this.txtText.SetBounds(52, 8, 220, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(116, 44, 75, 24);
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.SetBounds(197, 44, 75, 24);
			cancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { lbl, this.txtText, ok, cancel });
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}
	}

	/// <summary>Designer dialog that picks one of the built-in languages.</summary>
	internal class LocalizationTypeForm : Form
	{
		private ListBox lstLanguages;

		internal LocalizationTypeForm(LocalizationType language)
		{
			this.Text = "Localization";
			this.ClientSize = new Size(220, 220);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.lstLanguages = new ListBox();
			this.lstLanguages.SetBounds(8, 8, 204, 168);
			foreach (string name in Enum.GetNames(typeof(LocalizationType)))
				this.lstLanguages.Items.Add(name);
			// The items are the enum's names, so this selects the current language whenever the
			// value is a named member.
			this.lstLanguages.SelectedItem = language.ToString();
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(56, 186, 75, 24);
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.SetBounds(137, 186, 75, 24);
			cancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this.lstLanguages, ok, cancel });
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		/// <summary>The language picked.</summary>
		internal LocalizationType Language
		{
			get
			{
				object o = this.lstLanguages.SelectedItem;
				// With no selection the result is English.
				return o == null ? LocalizationType.English : (LocalizationType)Enum.Parse(typeof(LocalizationType), (string)o);
			}
		}
	}

	/// <summary>The designer's editor of a menu's items (the property grid's collection editor).</summary>
	internal class MenuItems : System.ComponentModel.Design.CollectionEditor
	{
		public MenuItems() : base(typeof(HtmlBoxMenuItemCollection))
		{
		}

		/// <summary>
		/// Items that the collection editor adds are HtmlBoxMenuItem objects.
		/// </summary>
		protected override Type CreateCollectionItemType()
		{
			return typeof(HtmlBoxMenuItem);
		}
	}

	/// <summary>
	/// The designer's editor of a dialog's strings: the list is edited as "key=value" lines.
	/// </summary>
	internal class StringsCollection : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				// The collection is edited in place. On Cancel the value passed in is returned,
				// and a collection created here is dropped.
				StringValueCollection strings = value as StringValueCollection;
				if (strings == null)
					strings = new StringValueCollection();
				FontListForm form = new FontListForm(strings);
				if (form.ShowDialog() == DialogResult.OK)
					value = strings;
				form.Dispose();
				context.OnComponentChanged();
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// The editor is modal only when there is a component instance to edit.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}
	}
}
