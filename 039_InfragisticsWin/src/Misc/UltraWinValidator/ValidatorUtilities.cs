/*
 * Static helpers for the validator. They test a value for emptiness under a chosen criteria, using
 * reflection to compare against a type's MinValue. They look up properties and their Changed
 * events on controls, and play a sound from a file path, stream or sound event with a fallback to
 * system sounds. They also place and size the error image, find a control's form, and reach the
 * embeddable editor and owner value inside Infragistics controls. Only GetErrorImageBounds throws
 * on a null argument; the other helpers return false or null instead.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.Misc.Design;

#endregion // Using directives

namespace Infragistics.Win.Misc.UltraWinValidator
{
    #region ValidatorUtilities

    internal static class ValidatorUtilities
    {
        #region IsNullOrEmpty

        /// <summary>
        /// Determines if the value is Null based on the criteria specified.
        /// </summary>
        /// <remarks>
        /// <para class="body"><b>The arguments that can be passed to the Criteria parameter are as follows</b>:
        /// <list type="table">
        /// <listheader><term>Argument</term><description>Description</description></listheader>
        /// <item><term>EmptyValueCriteria.None</term><description>Null only.</description></item>
        /// <item><term>EmptyValueCriteria.Null</term><description>DBNull and Null only. Empty string ("") is not treated as null</description></item>
        /// <item><term>EmptyValueCriteria.NullOrEmptyString</term><description>DBNull, Null and Empty string ("")</description></item>
        /// <item><term>EmptyValueCriteria.NullOrMinValue</term><description>Null, Empty string ("") or MinValue value for the value's type</description></item>
        /// </list>
        /// </para>
        /// </remarks>
        /// <param name="value">Data value</param>
        /// <param name="criteria">
        /// One of the <see cref="EmptyValueCriteria"/> specifies the criteria for
        /// determining whether the specified value is null.
        /// </param>
        /// <returns>True if it met the criteria specified.</returns>
        internal static bool IsNullOrEmpty(object value, EmptyValueCriteria criteria)
        {
            #region None

            // Under None only a null reference counts as empty; DBNull.Value and "" return false.
            if (criteria == EmptyValueCriteria.None)
                return (value == null);

            #endregion  //None

            #region Simple Null Check

            // For every other criteria, null and DBNull.Value are empty before the switch is
            // reached.
            if (value == null || value == DBNull.Value)
                return true;

            #endregion  //Simple Null Check

            #region Not Null

            bool nullOrEmpty = false;

            switch (criteria)
            {
                #region Null

                // Under Null any non-null, non-DBNull value is not empty, so "" returns false.
                case EmptyValueCriteria.Null:
                {
                    break;
                }
                #endregion  //Null

                #region NullOrEmptyString

                case EmptyValueCriteria.NullOrEmptyString:
                {
                    string stringValue = value as string;
                    nullOrEmpty = (stringValue != null && stringValue.Length == 0);
                    break;
                }

                #endregion  //NullOrEmptyString

                #region NullOrMinValue

                // For example DateTime.MinValue or int.MinValue returns true, while 0 or "abc"
                // returns false. A criteria value not listed in the switch leaves the result
                // false.
                case EmptyValueCriteria.NullOrMinValue:
                {
                    string stringValue = value as string;
                    if (stringValue != null && stringValue.Length == 0)
                        nullOrEmpty = true;
                    else
                        nullOrEmpty = IsMinValue( value );

                    break;
                }

                #endregion  //NullOrMinValue
            }

            #endregion  //Not Null

            return nullOrEmpty;
        }
        #endregion // IsNullOrEmpty

        #region IsMinValue

        [ReflectionPermissionAttribute(SecurityAction.LinkDemand)]
        private static bool IsMinValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return false;

            Type valueType = value.GetType();
            // Searches the value's runtime type for public static fields and uses the first one
            // named exactly MinValue. Constant fields such as int.MinValue are included. Types
            // with no such field, such as string, give false.
            foreach (MemberInfo existingMember in valueType.FindMembers(System.Reflection.MemberTypes.Field, BindingFlags.Public | BindingFlags.Static, null, null))
            {
                FieldInfo fi = existingMember as FieldInfo;
                if (fi != null)
                {
                    if (string.Equals(fi.Name, "MinValue"))
                    {
                        // The argument passed to GetValue is ignored for static fields.
                        // object.Equals then compares the boxed values, so two boxed ints with the
                        // same value are equal.
                        object minValue = fi.GetValue(fi);
                        return object.Equals(value, minValue);
                    }
                }
            }

            return false;
        }

        #endregion //IsMinValue

        #region DoesPropertyExist

        /// <summary>
        /// The lookup uses the control's runtime type, so properties declared only on a derived
        /// control are found as well.
        /// </summary>
        internal static bool DoesPropertyExist(Control control, string propertyName)
        {
            if (control == null || string.IsNullOrEmpty( propertyName ))
                return false;

            Type controlType = control.GetType();
            return controlType.GetProperty(propertyName) != null;
        }

        #endregion //DoesPropertyExist

        #region HookPropertyChanged

        /// <summary>
        /// For propertyName "Text" this looks up the "TextChanged" event on the control. Events
        /// whose type is not EventHandler are rejected, and true means the handler was added or
        /// removed.
        /// </summary>
        internal static bool HookPropertyChanged( Control control, string propertyName, bool hook, Delegate handler )
        {
            if (control == null || propertyName == null)
                return false;

            // doing it this way avoids a FileNotFoundException for the propertyName.ChangedEvent on
            // controls that do not support the property
            EventDescriptorCollection events = TypeDescriptor.GetEvents(control);
            string eventName = string.Format("{0}Changed", propertyName);
            EventDescriptor eventDescriptor = events[eventName];

            if (eventDescriptor == null)
                return false;

            if (eventDescriptor.EventType != typeof(EventHandler))
                return false;

            if (hook)
                eventDescriptor.AddEventHandler(control, handler);
            else
                eventDescriptor.RemoveEventHandler(control, handler);

            return true;
        }

        #endregion //HookPropertyChanged

        #region PlaySound

        /// <summary>
        /// A null sound passes IsValidSound and returns true without playing. A
        /// SoundEditor.SystemSoundConstants value is accepted too but matches no branch here, so
        /// nothing plays for it.
        /// </summary>
        public static bool PlaySound(object sound)
        {
            if (!IsValidSound(sound))
                return false;

            // Sound editor can be {SystemMediaConstants, String, Stream}
            if (sound != null)
            {
                System.Media.SoundPlayer player = null;
                bool playSystemSound = sound is System.Media.SystemSound || sound is System.Media.SystemSounds || sound is SoundEvents;
                // A string is given to SoundPlayer as a sound location and a Stream as the audio
                // data. If creating or playing either throws, playback falls back to the Beep
                // system sound.
                if (sound is string || sound is Stream)
                {
                    try
                    {
                        if (sound is string)
                            player = new System.Media.SoundPlayer(sound as string);
                        else
                            player = new System.Media.SoundPlayer(sound as Stream);

                        player.Play();
                        player.Dispose();
                        playSystemSound = false;
                    }
                    catch
                    {
                        // Fallback to a system sound
                        sound = System.Media.SystemSounds.Beep;
                        playSystemSound = true;
                    }
                }

                if (playSystemSound)
                {
                    System.Media.SystemSound systemSound = null;
                    // Each SoundEvents value maps to a fixed system sound; for example
                    // ErrorIconShow plays Exclamation, and any unlisted event plays Beep.
                    if (sound is SoundEvents) switch ((SoundEvents)sound)
                    {
                        case SoundEvents.ErrorIconClose: systemSound = System.Media.SystemSounds.Asterisk; break;
                        case SoundEvents.ErrorIconShow: systemSound = System.Media.SystemSounds.Exclamation; break;
                        case SoundEvents.ErrorIconMouseEnter: systemSound = System.Media.SystemSounds.Hand; break;
                        case SoundEvents.Validate: systemSound = System.Media.SystemSounds.Question; break;
                        default: systemSound = System.Media.SystemSounds.Beep; break;
                    }
                    else
                        systemSound = sound as System.Media.SystemSound;

                    if (systemSound != null)
                        systemSound.Play();
                }
            }

            return true;
        }

        #endregion //PlaySound

        #region IsValidSound

        /// <summary>
        /// Null is treated as valid; only non-null values outside the listed types are rejected.
        /// </summary>
        public static bool IsValidSound(object value)
        {
            if(value != null && 
                !(value is string) && 
                !(value is Stream) && 
                !(value is System.Media.SystemSound) && 
                !(value is SoundEvents) &&
                !(value is Infragistics.Win.Misc.Design.SoundEditor.SystemSoundConstants))
		    {
			    return false;
		    }

            return true;
        }
        #endregion //IsValidSound	

        #region GetErrorImageBounds

        /// <summary>
        /// Only the top-left point is returned; the icon size sets the offset but the caller keeps
        /// its own size. Padding separates the icon horizontally and is never applied vertically.
        /// </summary>
        public static Point GetErrorImageBounds(UltraValidator ultraValidator, Rectangle controlBounds)
        {
            if (ultraValidator == null)
                throw new ArgumentNullException("ultraValidator");


            ErrorIconAlignment iconAlignment = ultraValidator.ErrorImageAlignment;
            int padding = ultraValidator.ErrorImagePadding;
            Size iconSize = ultraValidator.ErrorImageSizeResolved;

            HAlign hAlign = HAlign.Default;
            VAlign vAlign = VAlign.Default;

            switch (iconAlignment)
            {
                case ErrorIconAlignment.TopLeft:
                case ErrorIconAlignment.MiddleLeft:
                case ErrorIconAlignment.BottomLeft:
                    {
                        hAlign = HAlign.Left;
                        break;
                    }
                // Any alignment that is not one of the three Left values is placed on the right.
                // Such a value also leaves vAlign at Default, which takes the Top branch below.
                default:
                    {
                        hAlign = HAlign.Right;
                        break;
                    }
            }

            switch (iconAlignment)
            {
                case ErrorIconAlignment.TopLeft:
                case ErrorIconAlignment.TopRight:
                    {
                        vAlign = VAlign.Top;
                        break;
                    }
                case ErrorIconAlignment.MiddleLeft:
                case ErrorIconAlignment.MiddleRight:
                    {
                        vAlign = VAlign.Middle;
                        break;
                    }
                case ErrorIconAlignment.BottomLeft:
                case ErrorIconAlignment.BottomRight:
                    {
                        vAlign = VAlign.Bottom;
                        break;
                    }
            }

            // Compute the top. (Bottom, Middle, Top)
            int top = (vAlign == VAlign.Bottom) ? (controlBounds.Bottom - iconSize.Height)
                : ((vAlign == VAlign.Middle) ? (controlBounds.Top + (controlBounds.Height / 2) - (iconSize.Height / 2)) : controlBounds.Top);

            // Compute the left. (Left, Right)
            int left = (hAlign == HAlign.Right) ? (controlBounds.Right + padding) : (controlBounds.Left - iconSize.Width - padding);

            Point retValue = new Point(left, top);
            return retValue;
        }

        #endregion //GetErrorImageBounds

        #region GetSizeMode

        /// <summary>
        /// A null image is compared with imageSize itself and so stays Normal. A 32x32 image shown
        /// at 16x16 differs, which selects StretchImage.
        /// </summary>
        public static PictureBoxSizeMode GetSizeMode(Size imageSize, Image image)
        {
            Size size = image != null ? image.Size : imageSize;

            bool shouldStretchImage = (size.Width != imageSize.Width || size.Height != imageSize.Height);
            
            PictureBoxSizeMode sizeMode = shouldStretchImage ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
            return sizeMode;
        }
        #endregion //GetSizeMode

        #region GetForm

        /// <summary>
        /// The UI permission is asserted only when CanAssert reports it possible. A
        /// SecurityException from FindForm gives null instead of propagating.
        /// </summary>
        public static Form GetForm(Control control)
        {
            if (control == null)
                return null;

            try
            {
                UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);

                if (Utilities.CanAssert)
                    perm.Assert();

                return control.FindForm();
            }
            catch (SecurityException)
            {
                return null;
            }
        }
        #endregion //GetForm

        #region GetControlEditor

        public static EmbeddableEditorBase GetControlEditor(Control control)
        {
            EmbeddableUIElementBase elem = GetEditorControlEmbeddableElement(control);
            return elem == null ? null : elem.Editor;
        }
        #endregion //GetControlEditor	

        #region GetOwnerValue

        /// <summary>
        /// True means an editor owner was found, even if the value it returns is null; false leaves
        /// value null.
        /// </summary>
        public static bool GetOwnerValue(Control control, out object value)
        {
            value = null;

            EmbeddableUIElementBase elem = GetEditorControlEmbeddableElement(control);
            if (null != elem)
            {
                EmbeddableEditorOwnerBase owner = elem.Owner;
                if (null != owner)
                {
                    value = owner.GetValue(elem.OwnerContext);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The control must implement both interfaces. If no embeddable element exists yet, the
        /// child elements are marked dirty and rebuilt once before a second search; null is
        /// returned if that search also fails.
        /// </summary>
        private static EmbeddableUIElementBase GetEditorControlEmbeddableElement(Control control)
        {
            if (!(control is IProvidesEmbeddableEditor) || !(control is IUltraControlElement))
                return null;

            ControlUIElementBase mainElem = (control as IUltraControlElement)?.MainUIElement;
            if (null != mainElem)
            {
                EmbeddableUIElementBase embeddableElem = mainElem.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
                if (null == embeddableElem)
                {
                    mainElem.DirtyChildElements(false);
                    mainElem.VerifyChildElements(true);
                    embeddableElem = mainElem.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
                }

                return embeddableElem;
            }
            
            return null;
        }
        #endregion //GetOwnerValue

        #region RemoveAssociatedEditors

        /// <summary>
        /// Keys are collected first and removed afterwards, because removing entries from a
        /// Dictionary while enumerating it throws InvalidOperationException. Controls that do not
        /// provide an embeddable editor leave the table unchanged.
        /// </summary>
        internal static void RemoveAssociatedEditors(Control control, Dictionary<EmbeddableEditorBase, Control> table)
        {
            IProvidesEmbeddableEditor provider = control as IProvidesEmbeddableEditor;
            if (control == null || provider == null)
                return;

            List<EmbeddableEditorBase> toRemove = new List<EmbeddableEditorBase>();
            foreach (var item in table)
            {
                if (item.Value == control)
                    toRemove.Add(item.Key);
            }

            foreach (EmbeddableEditorBase editor in toRemove)
            {
                if (table.ContainsKey(editor))
                    table.Remove(editor);
            }
        }
        #endregion //RemoveAssociatedEditors	
    }
    #endregion // ValidatorUtilities
}
