using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>How a failed validation is shown: the action, the message box caption and text, the error image.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class NotificationSettings : SubObjectBase
	{
		private NotificationAction action = UltraValidator.defaultNotificationAction;
		private string caption = string.Empty;
		private string text = string.Empty;
		private Image image;

		/// <summary>How the failure is shown.</summary>
		[DefaultValue( NotificationAction.Image )]
		public NotificationAction Action
		{
			get { return this.action; }
			set { this.action = value; this.NotifyPropChange( ValidatorPropertyIds.Action ); }
		}

		/// <summary>The message box caption.</summary>
		[DefaultValue( "" )]
		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value ?? string.Empty; this.NotifyPropChange( ValidatorPropertyIds.Caption ); }
		}

		/// <summary>The message (message box text, the error image's tool tip).</summary>
		[DefaultValue( "" )]
		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; this.NotifyPropChange( ValidatorPropertyIds.Text ); }
		}

		/// <summary>The error image, or null for the validator's default.</summary>
		[DefaultValue( null )]
		public Image Image
		{
			get { return this.image; }
			set { this.image = value; this.NotifyPropChange( ValidatorPropertyIds.Image ); }
		}

		/// <summary>True when a setting differs from its default.</summary>
		public bool ShouldSerialize()
		{
			return this.action != UltraValidator.defaultNotificationAction || this.caption.Length > 0 || this.text.Length > 0 || null != this.image;
		}

		/// <summary>Puts every setting back to its default.</summary>
		public void Reset()
		{
			this.action = UltraValidator.defaultNotificationAction;
			this.caption = string.Empty;
			this.text = string.Empty;
			this.image = null;
			this.NotifyPropChange( ValidatorPropertyIds.NotificationSettings );
		}
	}
}
