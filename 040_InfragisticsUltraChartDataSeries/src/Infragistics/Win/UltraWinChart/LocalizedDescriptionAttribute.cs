using System;
using System.ComponentModel;
using System.Resources;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// A description whose text is the chart's string of the given key (strings.resx beside this
	/// file), read when first asked for; empty when there is none.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private static readonly ResourceManager resources =
			new ResourceManager("Infragistics.Win.UltraWinChart.strings", typeof(LocalizedDescriptionAttribute).Assembly);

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
					this.DescriptionValue = resources.GetString(base.Description) ?? string.Empty;
				}
				return base.Description;
			}
		}
	}
}
