using System;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The unit a duration is shown in.</summary>
	public enum TimeSpanFormat
	{
		/// <summary>Minutes ("30 mins").</summary>
		Minutes,

		/// <summary>Hours ("4 hrs").</summary>
		Hours,

		/// <summary>Days ("2 days").</summary>
		Days,

		/// <summary>Weeks ("1 wk").</summary>
		Weeks,
	}

	/// <summary>A duration with the unit it is shown in.</summary>
	public class FormattedTimeSpan
	{
		private TimeSpan timeSpan;
		private TimeSpanFormat format;

		/// <summary>Creates the duration shown in the unit.</summary>
		public FormattedTimeSpan( TimeSpan timeSpan, TimeSpanFormat format )
		{
			this.timeSpan = timeSpan;
			this.format = format;
		}

		/// <summary>The duration.</summary>
		public TimeSpan TimeSpan
		{
			get { return this.timeSpan; }
		}

		/// <summary>The unit the duration is shown in.</summary>
		public TimeSpanFormat Format
		{
			get { return this.format; }
		}

		/// <summary>The duration in its unit, as the default format info writes it.</summary>
		public override string ToString()
		{
			return new TimeSpanFormatInfo().Format( this.timeSpan, this.format );
		}
	}

	/// <summary>
	/// How durations are written and read: a number in a unit ("2 days", "4 hrs", "30 mins", "1 wk");
	/// a number typed with no unit is in the <see cref="DefaultFormat"/>.
	/// </summary>
	public class TimeSpanFormatInfo
	{
		private TimeSpanFormat defaultFormat = TimeSpanFormat.Days;

		/// <summary>The unit of a number typed without one.</summary>
		public TimeSpanFormat DefaultFormat
		{
			get { return this.defaultFormat; }
			set { this.defaultFormat = value; }
		}

		/// <summary>Takes the settings of another format info.</summary>
		public void InitializeFrom( TimeSpanFormatInfo source )
		{
			if ( null != source )
				this.defaultFormat = source.defaultFormat;
		}

		/// <summary>The duration as a number of the unit with the unit's name.</summary>
		public string Format( TimeSpan timeSpan, TimeSpanFormat format )
		{
			double amount;
			string singular, plural;

			switch ( format )
			{
				case TimeSpanFormat.Minutes:
					amount = timeSpan.TotalMinutes;
					singular = "min";
					plural = "mins";
					break;
				case TimeSpanFormat.Hours:
					amount = timeSpan.TotalHours;
					singular = "hr";
					plural = "hrs";
					break;
				case TimeSpanFormat.Weeks:
					amount = timeSpan.TotalDays / 7;
					singular = "wk";
					plural = "wks";
					break;
				default:
					amount = timeSpan.TotalDays;
					singular = "day";
					plural = "days";
					break;
			}

			amount = Math.Round( amount, 2 );
			return amount.ToString( "0.##", CultureInfo.CurrentCulture ) + " " + ( amount == 1 ? singular : plural );
		}

		/// <summary>
		/// Reads a number with an optional unit (m, min, mins, minute(s); h, hr, hrs, hour(s); d, day(s);
		/// w, wk, wks, week(s)); false when the text is no such duration.
		/// </summary>
		public bool TryParse( string text, out FormattedTimeSpan value )
		{
			value = null;
			text = null != text ? text.Trim() : string.Empty;

			int end = 0;
			while ( end < text.Length && ( char.IsDigit( text[ end ] ) || text[ end ] == '-' || text[ end ] == '+'
				|| CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf( text[ end ] ) >= 0 ) )
				end++;

			double amount;
			if ( end == 0 || !double.TryParse( text.Substring( 0, end ), NumberStyles.Float, CultureInfo.CurrentCulture, out amount ) )
				return false;

			TimeSpanFormat format;
			switch ( text.Substring( end ).Trim().ToLower( CultureInfo.CurrentCulture ) )
			{
				case "":
					format = this.defaultFormat;
					break;
				case "m": case "min": case "mins": case "minute": case "minutes":
					format = TimeSpanFormat.Minutes;
					break;
				case "h": case "hr": case "hrs": case "hour": case "hours":
					format = TimeSpanFormat.Hours;
					break;
				case "d": case "day": case "days":
					format = TimeSpanFormat.Days;
					break;
				case "w": case "wk": case "wks": case "week": case "weeks":
					format = TimeSpanFormat.Weeks;
					break;
				default:
					return false;
			}

			TimeSpan timeSpan;
			try
			{
				switch ( format )
				{
					case TimeSpanFormat.Minutes: timeSpan = TimeSpan.FromMinutes( amount ); break;
					case TimeSpanFormat.Hours: timeSpan = TimeSpan.FromHours( amount ); break;
					case TimeSpanFormat.Weeks: timeSpan = TimeSpan.FromDays( amount * 7 ); break;
					default: timeSpan = TimeSpan.FromDays( amount ); break;
				}
			}
			catch ( OverflowException )
			{
				return false;
			}

			value = new FormattedTimeSpan( timeSpan, format );
			return true;
		}
	}

	/// <summary>The arguments of a time-span editor's ValidationError: the text that is no valid duration and the message shown for it.</summary>
	public class TimeSpanEditorValidationErrorEventArgs : EventArgs
	{
		private string invalidText;
		private string message;
		private MessageBoxIcon messageBoxIcon = MessageBoxIcon.Error;
		private bool displayErrorMessage = true;

		/// <summary>Creates the arguments for the invalid text and the default message.</summary>
		public TimeSpanEditorValidationErrorEventArgs( string invalidText, string message )
		{
			this.invalidText = invalidText;
			this.message = message;
		}

		/// <summary>The text that is no valid duration.</summary>
		public string InvalidText
		{
			get { return this.invalidText; }
		}

		/// <summary>The message shown to the user.</summary>
		public string Message
		{
			get { return this.message; }
			set { this.message = value; }
		}

		/// <summary>The icon of the message box.</summary>
		public MessageBoxIcon MessageBoxIcon
		{
			get { return this.messageBoxIcon; }
			set { this.messageBoxIcon = value; }
		}

		/// <summary>Whether the message is shown.</summary>
		public bool DisplayErrorMessage
		{
			get { return this.displayErrorMessage; }
			set { this.displayErrorMessage = value; }
		}
	}

	/// <summary>Handles a time-span editor's ValidationError.</summary>
	public delegate void TimeSpanEditorValidationErrorHandler( object sender, TimeSpanEditorValidationErrorEventArgs e );

	/// <summary>
	/// A text editor for durations: a duration (a TimeSpan or a <see cref="FormattedTimeSpan"/>) is shown
	/// as its <see cref="FormatInfo"/> writes it, and the typed text is read back as a TimeSpan.
	/// </summary>
	public class TimeSpanEditor : EditorWithText
	{
		private TimeSpanFormatInfo formatInfo = new TimeSpanFormatInfo();

		/// <summary>Creates a time-span editor with no default owner.</summary>
		public TimeSpanEditor()
		{
		}

		/// <summary>Creates a time-span editor whose owner, where none is given, is defaultOwner.</summary>
		public TimeSpanEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		/// <summary>How the editor writes and reads durations.</summary>
		public TimeSpanFormatInfo FormatInfo
		{
			get { return this.formatInfo; }
		}

		/// <summary>A duration in the editor's format.</summary>
		protected override string GetValueText( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			FormattedTimeSpan formatted = value as FormattedTimeSpan;
			if ( null != formatted )
				return this.formatInfo.Format( formatted.TimeSpan, formatted.Format );
			if ( value is TimeSpan )
				return this.formatInfo.Format( (TimeSpan)value, this.formatInfo.DefaultFormat );
			return base.GetValueText( value, owner, ownerContext );
		}

		/// <summary>Whether the typed text is a duration.</summary>
		public override bool IsValid
		{
			get
			{
				FormattedTimeSpan value;
				return this.IsInEditMode && this.formatInfo.TryParse( this.CurrentEditText, out value );
			}
		}

		/// <summary>The typed duration as a TimeSpan; the text when it is no duration.</summary>
		protected override object GetEditorValue()
		{
			return this.IsInEditMode ? this.TextToValue( this.CurrentEditText ) : null;
		}

		/// <summary>The text's duration as a TimeSpan; the text when it is no duration.</summary>
		internal override object TextToValue( string text )
		{
			FormattedTimeSpan value;
			return this.formatInfo.TryParse( text, out value ) ? (object)value.TimeSpan : text;
		}

		/// <summary>Shows a duration in the editor's format.</summary>
		public override void SetEditorValueInternal( object newVal )
		{
			if ( newVal is TimeSpan || newVal is FormattedTimeSpan )
				newVal = this.GetValueText( newVal, null, null );

			base.SetEditorValueInternal( newVal );
		}

		/// <summary>Durations, and values shown as text.</summary>
		public override bool CanEditType( Type type )
		{
			return type == null || type == typeof( TimeSpan ) || type == typeof( FormattedTimeSpan ) || type == typeof( string ) || type == typeof( object );
		}

		/// <summary>A time-span editor with this editor's settings for another default owner.</summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			TimeSpanEditor editor = new TimeSpanEditor( defaultOwner );
			editor.InitializeFrom( this );
			editor.formatInfo.InitializeFrom( this.formatInfo );
			return editor;
		}
	}
}
