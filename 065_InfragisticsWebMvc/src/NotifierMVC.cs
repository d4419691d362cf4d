using System.Dynamic;
using System.Web.Mvc;
using Newtonsoft.Json;
using System.Web.UI;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Adds notifier-only options on top of PopoverModel. Each property keeps its value under the
    /// camel-case key named in its accessors.
    /// </summary>
    public class NotifierModel : PopoverModel
    {
        /// <summary>
        /// Gets/sets the state of the notifier - no message, success, info, warning, error 
        /// </summary>        
        public NotifierState? State
        {
            get { return GetStringEnum<NotifierState>("state"); }
            set { SetStringEnum<NotifierState>("state", value); }
        }
        /// <summary>
        /// Gets/sets the lowest state level that will result in a message popping up. (info, warning, error) 
        /// </summary>		
        public NotifierState? NotifyLevel
        {
            get { return GetStringEnum<NotifierState>("notifyLevel"); }
            set { SetStringEnum<NotifierState>("notifyLevel", value); }
        }
        /// <summary>
        /// Gets/Sets the element to which the notifier should be appended
        /// </summary>
        public string AppendTo
        {
            get { return GetString("appendTo"); }
            set { SetString("appendTo", value); }
        }
        /// <summary>
        /// Gets/Sets the mode of notifications (blocking, event, event_only)
        /// </summary>
        public NotifierMode? Mode
        {
            get { return GetStringEnum<NotifierMode>("mode"); }
            set { SetStringEnum<NotifierMode>("mode", value); }
        }
        public bool? AllowCSSOnTarget
        {
            get { return GetBool("allowCSSOnTarget"); }
            set { SetBool("allowCSSOnTarget", value); }
        }
        public NotifierMessages Messages
        {
            get { return GetModel<NotifierMessages>("messages"); }
            set { SetModel<NotifierMessages>("messages", value); }
        }
        public bool? ShowIcon
        {
            get { return GetBool("showIcon"); }
            set { SetBool("showIcon", value); }
        }

        public int? AnimationSlideDistance
        {
            get { return GetInt("animationSlideDistance"); }
            set { SetInt("animationSlideDistance", value); }
        }

        /// <summary>
        /// Use this property to return the 'widget' that this modle represents.
        /// </summary>
        public override string WidgetName
        {
            get { return "igNotifier"; }
        }

        public override string WidgetIdBase
	    {
            get { return "Notifier"; }
	    }
    }

    public class NotifierMessages : ModelBase
    {
        public NotifierMessages() { }

        /// <summary>
        /// Sets all four messages at once, each argument going to the option of the same name.
        /// </summary>
        public NotifierMessages ( string success, string info, string warning, string error )
        {
            this.Success = success;
            this.Info = info;
            this.Warning = warning;
            this.Error = error;
        }

        public string Success 
        {
            get { return GetString("success"); }
            set { SetString("success", value); }
        }

        public string Info
        {
            get { return GetString("info"); }
            set { SetString("info", value); }
        }

        public string Warning
        {
            get { return GetString("warning"); }
            set { SetString("warning", value); }
        }

        public string Error
        {
            get { return GetString("error"); }
            set { SetString("error", value); }
        }
    }

    public class NotifierRenderer : PopoverRenderer
    {
        public NotifierRenderer(HtmlHelper helper, NotifierModel model)
            : base(helper, model)
        { }

        /// <summary>
        /// Same string as NotifierModel.WidgetName. No code ties the two together, so renaming one
        /// means changing the other by hand.
        /// </summary>
        public override string Resource
        {
            get { return "igNotifier"; }
        }
    }

    public class NotifierWrapper : NotifierWrapperBase<NotifierModel, NotifierWrapper>
    {
        public NotifierWrapper(HtmlHelper helper)
            : base(helper)
        {
        }
        public MvcHtmlString Render()
        {
            // h is the helper handed to the base constructor. A new renderer is built on every
            // call, so the output reflects the model as it stands at that moment.
            return MvcHtmlString.Create(new NotifierRenderer(h, Model).Render());
        }
    }

    public class NotifierOptionsWrapper : NotifierWrapperBase<NotifierModel, NotifierOptionsWrapper>
    {
        /// <summary>
        /// Built without an HtmlHelper, so this wrapper can only edit the model it is given and has
        /// no Render.
        /// </summary>
        public NotifierOptionsWrapper(NotifierModel model)
            : base(null)
        {
            // Assigning the caller's model means every chained setter writes into that same
            // instance.
            this.Model = model;
        }
    }

	#region WrapperBase

	/// <summary>
	/// TOut is the concrete wrapper type, so chained calls keep returning it. A subclass must pass
	/// itself as TOut, or `this as TOut` yields null.
	/// </summary>
	public class NotifierWrapperBase<T, TOut> : PopoverWrapperBase<T, TOut>
		where TOut : NotifierWrapperBase<T, TOut>
		where T : NotifierModel, new()
	{
		internal NotifierWrapperBase(HtmlHelper helper) : base(helper)
		{
		}

		/// <summary>
		/// The current state of the notifier. Changing this will automatically show a
		/// message in the notifier when it is changed.
		/// </summary>
		public TOut State(NotifierState state)
		{
			Model.State = state;
			return this as TOut;
		}

		/// <summary>
		/// When showing a message, any message that has a state below this level will not show up.
		/// Available states include info, warning and error.
		/// </summary>
		public TOut NotifyLevel(NotifierState notifyLevel)
		{
			Model.NotifyLevel = notifyLevel;
			return this as TOut;
		}

		/// <summary>
		/// The parent element to which the notifier will be added. Set to "body" by default, so the 
		/// notifier will show wherever the user is on the page. If set to a more specific element, it will
		/// show wherever that element is on the path.
		/// </summary>
		public TOut AppendTo(string appendTo)
		{
			Model.AppendTo = appendTo;
			return this as TOut;
		}

		/// <summary>
		/// How the notifier should interact with the rest of the page. Can be blocking, in which case
		/// user cannot access any other items on the page until the notifier widget is closed. Or it can
		/// be additive, which will not block the rest of the page. Additive has two options - one which still
		/// adds a standard message on the notifier, and one which trigger the 'messageShowing' event, allowing
		/// the user to show customized messahes.
		/// </summary>
		public TOut Mode(NotifierMode mode)
		{
			Model.Mode = mode;
			return this as TOut;
		}
		
		/// <summary>
		/// Allows the background and text elements style property of the option to change the background/text
		/// color of the element the notifier is in when a message appears.
		/// </summary>
		public TOut AllowCSSOnTarget(bool allowCSSOnTarget)
		{
			Model.AllowCSSOnTarget = allowCSSOnTarget;
			return this as TOut;
		}

		/// <summary>
		/// The notifier will by default contain standard messages based on the localizataion context of the Notifier
		/// string table. Can be overriden by setting this property, however, will allow you to have custom messages
		/// on the notifier no matter what the localization is. Note that these override the messages of the localization context,
		/// so if you had no so suffixes for MVC (built-in, all component default to non-suffixed) and use both, you will
		/// see your customized messages.
		/// </summary>
		public TOut Messages(string success, string info, string warning, string error)
		{
			// Replaces the whole messages object. Messages set earlier, including through the
			// other overload, are discarded rather than merged.
			Model.Messages = new NotifierMessages(success, info, warning, error);

			return this as TOut;
		}

		/// <summary>
		/// The notifier will by default contain standard messages based on the localizataion context of the Notifier
		/// string table. Can be overriden by setting this property, however, will allow you to have custom messages
		/// on the notifier no matter what the localization is. Note that these override the messages of the localization context,
		/// so if you had no so suffixes for MVC (built-in, all component default to non-suffixed) and use both, you will
		/// see your customized messages.
		/// </summary>
		public TOut Messages(NotifierMessages messages)
		{
			// Stores the given instance as the messages option, replacing any earlier one in the
			// same way as the four-string overload.
			Model.Messages = messages;

			return this as TOut;
		}

		/// <summary>
		/// If true, then an icon with the style relationship shown below will appear to the right of the
		/// messages.
		/// (e.g. in theme igDark with showIcon set to true it will appear as &lt;span class="ui-icon ui-icon-info"&gt;&lt;/span&gt;)
		/// </summary>
		public TOut ShowIcon(bool showIcon)
		{
			Model.ShowIcon = showIcon;
			return this as TOut;
		}

		public TOut AnimationSlideDistance(int animationSlideDistance)
		{
			Model.AnimationSlideDistance = animationSlideDistance;
			return this as TOut;
		}
	}

	#endregion

}
