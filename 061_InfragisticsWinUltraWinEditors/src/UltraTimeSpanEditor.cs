using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A text editor for a duration: its <see cref="Value"/> (a <see cref="FormattedTimeSpan"/>) is shown as
	/// its <see cref="FormatInfo"/> writes it ("2 days"), and the typed text is read back when the control
	/// is validated. Text that is no duration, or a duration below <see cref="MinValue"/>, raises
	/// <see cref="ValidationError"/>, shows its message and keeps the focus in the editor.
	/// </summary>
	public class UltraTimeSpanEditor : UltraTextEditor
	{
		private TimeSpanFormatInfo formatInfo = new TimeSpanFormatInfo();
		private FormattedTimeSpan value;
		private TimeSpan minValue = TimeSpan.Zero;
		private bool nullable = true;

		/// <summary>Raised when the typed text is no duration the editor takes.</summary>
		public event TimeSpanEditorValidationErrorHandler ValidationError;

		/// <summary>How the editor writes and reads durations.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TimeSpanFormatInfo FormatInfo
		{
			get { return this.formatInfo; }
		}

		/// <summary>The duration (a <see cref="FormattedTimeSpan"/>), or null.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public new object Value
		{
			get { return this.value; }
			set
			{
				FormattedTimeSpan formatted = value as FormattedTimeSpan;
				if ( value is TimeSpan )
					formatted = new FormattedTimeSpan( (TimeSpan)value, this.formatInfo.DefaultFormat );

				this.value = formatted;
				base.Value = null != formatted ? this.formatInfo.Format( formatted.TimeSpan, formatted.Format ) : null;
			}
		}

		/// <summary>The duration (zero when there is none).</summary>
		[Browsable( false )]
		public TimeSpan TimeSpan
		{
			get { return null != this.value ? this.value.TimeSpan : TimeSpan.Zero; }
		}

		/// <summary>The unit the duration is shown in.</summary>
		[Browsable( false )]
		public TimeSpanFormat Format
		{
			get { return null != this.value ? this.value.Format : this.formatInfo.DefaultFormat; }
		}

		/// <summary>The shortest duration the editor takes.</summary>
		public TimeSpan MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		/// <summary>Whether an empty text (no duration) is taken.</summary>
		[DefaultValue( true )]
		public bool Nullable
		{
			get { return this.nullable; }
			set { this.nullable = value; }
		}

		/// <summary>
		/// Reads the typed text as the duration; text that is no duration (or one below MinValue) raises
		/// ValidationError, shows its message and cancels the validation.
		/// </summary>
		protected override void OnValidating( CancelEventArgs e )
		{
			base.OnValidating( e );
			if ( e.Cancel || this.ReadOnly )
				return;

			string text = this.Text;
			if ( text.Trim().Length == 0 && this.nullable )
			{
				this.value = null;
				return;
			}

			FormattedTimeSpan parsed;
			if ( this.formatInfo.TryParse( text, out parsed ) && parsed.TimeSpan >= this.minValue )
			{
				this.value = parsed;
				return;
			}

			TimeSpanEditorValidationErrorEventArgs args = new TimeSpanEditorValidationErrorEventArgs( text, SR.GetString( "TimeSpanEditor_InvalidValue", text ) );
			this.OnValidationError( args );
			if ( args.DisplayErrorMessage )
				UltraMessageBoxManager.Show( args.Message, this.FindForm() != null ? this.FindForm().Text : string.Empty, MessageBoxButtons.OK, args.MessageBoxIcon );
			e.Cancel = true;
		}

		/// <summary>Raises <see cref="ValidationError"/>.</summary>
		protected virtual void OnValidationError( TimeSpanEditorValidationErrorEventArgs e )
		{
			TimeSpanEditorValidationErrorHandler handler = this.ValidationError;
			if ( null != handler )
				handler( this, e );
		}
	}
}
