using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A description whose text is the SR string of the given key, read when first asked for.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool localized;

		public LocalizedDescriptionAttribute(string key)
			: base(key)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.localized)
				{
					this.localized = true;
					this.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}

	/// <summary>
	/// A category whose name is the SR string of the given key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key)
			: base(key)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}
}
