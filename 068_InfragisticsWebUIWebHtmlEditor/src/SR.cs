using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// The editor's own strings (property descriptions and categories, designer texts), read from
	/// the resource <see cref="AssemblyRef.BaseResourceName"/>.
	/// </summary>
	internal sealed class SR
	{
		private static ResourceManager resources;

		private SR()
		{
		}

		private static ResourceManager Resources
		{
			get
			{
				if (resources == null)
					resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(SR).Assembly);
				return resources;
			}
		}

		/// <summary>The string of <paramref name="name"/>, or null when there is none.</summary>
		public static string GetString(string name)
		{
			try
			{
				return Resources.GetString(name, CultureInfo.CurrentUICulture);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}
	}

	/// <summary>A property description read from <see cref="SR"/> by its key.</summary>
	[System.AttributeUsage(System.AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private bool replaced;

		public LocalizedDescriptionAttribute(string key) : base(key)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.replaced)
				{
					this.replaced = true;
					string text = SR.GetString(base.Description);
					if (text != null)
						this.DescriptionValue = text;
				}
				return base.Description;
			}
		}
	}

	/// <summary>A property category read from <see cref="SR"/> by its key.</summary>
	[System.AttributeUsage(System.AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key) : base(key)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			string text = SR.GetString(value);
			return text != null ? text : value;
		}
	}
}
