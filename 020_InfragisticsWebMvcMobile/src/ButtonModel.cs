using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ButtonModel : MobileWidgetBase
    {
        #region Options
        /// <summary>
        /// [Required][All, Button]Sets the icon to be used for Button. Use 'none' to disable the icon styles for the 
        /// Button. Supports 'up', 'left', 'forward', 'back', 'grid', 'star', 'alert', 'arrow-l', 'arrow-r', 'arrow-u', 'arrow-d', 
        /// 'check', 'delete', 'gear', 'info', 'minus', 'plus', 'refresh', 'search', 'edit', 'grid', 'star' and 'alert'. Values by 
        /// default are 'left', 'right' for back and forward buttons respectively.
        /// </summary>
        public string Icon
        {
            get { return this.GetString("icon"); }
            set { this.SetString("icon", value); }
        }

        /// <summary>
        /// [Button]Sets the position of the icon within the Button. By default, it is displayed on the left side. However, setting this 
        /// value to 'right', 'bottom', or 'top' will change its position accordingly. If value is set to 'notext' it will hide 
        /// the text, and instead display an icon only.
        /// </summary>
        public string IconPosition
        {
            get { return this.GetString("iconpos"); }
            set { this.SetString("iconpos", value); }
        }
        /// <summary>
        /// Sets the rendering mode of the Button as inline or block. Specifying True will cause the Button to render 
        /// inline. If unset, Button will render as block elements, taking up the full width of their containers.
        /// </summary>
        public bool? Inline
        {
            get { return this.GetBool("inline"); }
            set { this.SetBool("inline", value); }
        }
        /// <summary>
        /// [All, Button, ButtonGroup]Rounds the Button corners. By default corners is set to True. Specify False to square the corners of the theme 
        /// button.
        /// </summary>
        public bool? Corners
        {
            get { return this.GetBool("corners"); }
            set { this.SetBool("corners", value); }
        }

        /// <summary>
        /// [All, Button]Adds a shadow to the Button. By default a shadow is set. Specify False to remove a shadow from 
        /// a Button.
        /// </summary>
        public bool? Shadow
        {
            get { return this.GetBool("shadow"); }
            set { this.SetBool("shadow", value); }
        }

        /// <summary>
        /// [All, Button]Adds a shadow to the icon of the Button using option. By default a shadow is set. Specify 
        /// False to remove a shadow from an icon of the Button.
        /// </summary>
        public bool? IconShadow
        {
            get { return this.GetBool("iconshadow"); }
            set { this.SetBool("iconshadow", value); }
        }

        /// <summary>
        /// Kept in a field rather than the options store, so it is not sent as a client option.
        /// </summary>
        private bool _isSubmitButton;

        /// <summary>
        /// [Button]This option specifies if the rendering should be of a submit(input type submit) 
        /// or a link type.
        /// </summary>
        public virtual bool IsSubmitButton
        {
            get
            {
                return _isSubmitButton;
            }
            set
            {
                _isSubmitButton = value;
            }
        }

        /// <summary>
        /// Kept in a field rather than the options store, so it is not sent as a client option.
        /// </summary>
        private string _text;

        /// <summary>
        /// [Button]This option gets or sets the value of the button's text,This option could be used with all the Button modes
        /// Submit ,Anchor,Link etc
        /// </summary>
        
        public virtual string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        private string _selector;
        /// <summary>
        /// [Internal]This option gets or sets the selector of the Button.
        /// </summary>
        public override string Selector
        {
            get
            {
                // An empty or null value falls back to the jQuery Mobile button role selector, so
                // setting an empty string restores that default.
                if (String.IsNullOrEmpty(_selector))
                {
                    _selector = ":jqmData(role='button')";
                }
                return _selector;
            }

            set
            {
                _selector = value;
            }

        }
        /// <summary>
        /// [Internal]This value gets the ID of the Button.
        /// </summary>
        public override string IdName
        {
            get
            {
                return "Button";
            }
        }

        #endregion Options
    }

}
