namespace Infragistics.Win
{
	public abstract partial class ButtonUIElementBase
	{
		/// <summary>
		/// Resolves the button's appearance; a button whose look comes from its owner overrides
		/// this to take it from there. By default the button resolves as its parent element does.
		/// </summary>
		protected virtual void ResolveStyleAndControlAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Resolves the button's appearance through <see cref="ResolveStyleAndControlAppearance"/>.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveStyleAndControlAppearance( ref appearance, ref requestedProps );
		}
	}
}
