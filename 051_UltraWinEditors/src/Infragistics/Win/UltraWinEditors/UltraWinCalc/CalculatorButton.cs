using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Represents a calculator button.
    /// </summary>
    [TypeConverter(typeof(CalculatorButton.CalculatorButtonTypeConverter))]
    public class CalculatorButton : KeyedSubObjectBase
    {
        private  int					keyCode;
        private  int					keyCodeAlternate;

        private CalculatorButtonType type;
        private AppearanceHolder                appearanceHolder;
        private AppearanceHolder                hotTrackingAppearanceHolder;

        private System.Windows.Forms.AccessibleObject accessibleObject;
        private string accessibleDescription;
        private string accessibleName;


        /// <summary>
        /// Called by the designer through the InstanceDescriptor built in
        /// CalculatorButtonTypeConverter. The button is rebuilt from its table index, and only
        /// values that differ from that entry are written as property sets afterwards. The table
        /// lookup runs once per argument, but it always yields the same entry.
        /// </summary>
        public CalculatorButton( int Index ) : this( true, GetBasicInitInfoFromIndex(Index).Text, Index, GetBasicInitInfoFromIndex(Index).Type, GetBasicInitInfoFromIndex(Index).KeyCode, GetBasicInitInfoFromIndex(Index).SecondaryKeyCode )
        {
        }

        private bool visible = true;
        private int index = -1;
        private static CalculatorButtonInitializationInfo[] items;

        private string text = "";

        /// <summary>
        /// Fills the fields directly, without going through the properties, so no change
        /// notifications are raised. Because the values equal the table entry, the ShouldSerialize
        /// methods report false for them.
        /// </summary>
        internal CalculatorButton( bool Visible, string Text, int Index, CalculatorButtonType type, Keys keyCode, Keys keyCodeAlternate) 
        {
			// Set backing fields initially to not serialize these values since this all comes 'for free'
			//
			this.type = type;
            visible = Visible;
            text = Text;
            index = Index;
			this.keyCode = (int)keyCode;
			this.keyCodeAlternate = (int)keyCodeAlternate;
        }

        /// <summary>
        /// The index stays at -1 here, so any call that consults the default table throws on this
        /// instance. These include ShouldSerializeText, ShouldSerializeType, the key-code checks,
        /// ButtonShouldSerialize and the Reset methods.
        /// </summary>
        internal CalculatorButton(string buttonKey, CalculatorButtonType type)
        {
            this.Key = buttonKey;
            this.type = type;
        }
	
        /// <summary>
        /// Determines the type of calculator button.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CalculatorButtonType Type 
        {
            get 
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets/sets the text for the calculator button. (Text is localizable)
        /// </summary>
        [LocalizedDescription("LD_CalculatorButton_P_Text")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public string Text 
        {
            get
            {
                return this.text;
            }

            set
            {
                this.text = value;

                this.NotifyPropChange( PropertyID.Text );
            }
        }

        /// <summary> Gets or sets the serializable representation of the shortcut key assigned to the item.</summary>
        /// <value>
        ///		<para class="body">A member of the <see cref="System.Windows.Forms.Keys"/> enumeration that represents the value to serialize.</para>
        ///	</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int KeyCodeValue
        {
            get {return this.keyCode;}
            // Writes the field directly with no change notification, unlike Text and Visible.
            set {this.keyCode = (int)value;}
        }

        /// <summary>
        /// Gets/sets the keycode for the calculator button.
        /// </summary>
        [LocalizedDescription("LD_CalculatorButton_P_KeyCode")]
        [LocalizedCategory("LC_Appearance")]
        [Editor( "Infragistics.Win.UltraWinEditors.KeyCodeUIEditor," + Infragistics.Shared.AssemblyRef.VisualDesigner, typeof(System.Drawing.Design.UITypeEditor) )]
		[TypeConverter(typeof(KeyCodeTypeConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Keys KeyCode
        {
            // Stored as an int so that KeyCodeValue can serialize it. The cast back to Keys does
            // not check the value, so any int set through KeyCodeValue comes back as a Keys value
            // here.
            get { return (Keys)this.keyCode; }
            set 
			{ 
				// Unlike ResetKeyCode, this setter raises no change notification.
				this.keyCode = (int)value; 
			}
		}


		/// <summary>
		/// Determines whether the <see cref="KeyCode"/> property should be serialized.
		/// </summary>
		/// <returns>True if the KeyCode property should be serialized, otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeKeyCode()
		{
            // Compared against the table entry for this button's index, not against a fixed
            // default. For example, index 4 has D7 as its default, so D7 is not serialized but
            // NumPad7 is.
            return (this.keyCode != (int)CalculatorButton.GetBasicInitInfoFromIndex(this.index).KeyCode);
		}
		/// <summary>
		/// Resets the value of the <see cref="KeyCode"/> property.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetKeyCode()
		{
			// The guard keeps the reset from raising a notification when the value is already the
			// default.
			if (this.ShouldSerializeKeyCode())
			{
				this.keyCode = (int)CalculatorButton.GetBasicInitInfoFromIndex(this.index).KeyCode;

				this.NotifyPropChange( PropertyID.KeyCode );
			}
		}


        /// <summary> Gets or sets the serializable representation of the shortcut key assigned to the item.</summary>
        /// <value>
        ///		<para class="body">A member of the <see cref="System.Windows.Forms.Keys"/> enumeration that represents the value to serialize.</para>
        ///	</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int KeyCodeAlternateValue
        {
            get {return this.keyCodeAlternate;}
            // The cast is to the same int type, so the value passes through unchanged.
            set {this.keyCodeAlternate = (int)value;}
        }

        /// <summary>
        /// Gets/sets the alternate keycode for the calculator button.
        /// </summary>
        [LocalizedDescription("LD_CalculatorButton_P_KeyCodeAlternate")]
        [LocalizedCategory("LC_Appearance")]
        [Editor( "Infragistics.Win.UltraWinEditors.KeyCodeUIEditor," + Infragistics.Shared.AssemblyRef.VisualDesigner, typeof(System.Drawing.Design.UITypeEditor) )]
		[TypeConverter(typeof(KeyCodeTypeConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Keys KeyCodeAlternate
        {
            get { return (Keys)this.keyCodeAlternate; }
            set 
			{ 
				this.keyCodeAlternate = (int)value; 
			}
		}


		/// <summary>
		/// Determines whether the <see cref="KeyCodeAlternate"/> property should be serialized.
		/// </summary>
		/// <returns>True if the KeyCodeAlternate property should be serialized, otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeKeyCodeAlternate()
		{
            // Same rule as ShouldSerializeKeyCode, but checked against the table's secondary key.
            // Entries with Keys.None serialize any alternate key that has been assigned.
            return (this.keyCodeAlternate != (int)CalculatorButton.GetBasicInitInfoFromIndex(this.index).SecondaryKeyCode);
		}
		/// <summary>
		/// Resets the value of the <see cref="KeyCodeAlternate"/> property.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetKeyCodeAlternate()
		{
			if (this.ShouldSerializeKeyCodeAlternate())
			{
				this.keyCodeAlternate = (int)CalculatorButton.GetBasicInitInfoFromIndex(this.index).SecondaryKeyCode;

				this.NotifyPropChange( PropertyID.KeyCodeAlternate );
			}
		}

        internal int Index
        {
            get { return this.index; }
            set
            { 
                // Changing the index also moves every default comparison to a different table
                // entry. A value that used to match its default can then start serializing, and
                // the reverse.
                this.index = value; 
            }
        }        
        
        
        /// <summary>
        /// Gets/sets whether this calculator button is visible on screen.
        /// </summary>
        [LocalizedDescription("LD_CalculatorButton_P_Visible")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Visible
        {
            get 
            {
                return this.visible;
            }
            set 
            {
                this.visible = value;
                // Notifies even when the value has not changed.
                this.NotifyPropChange( PropertyID.Visible );
            }
        }

        /// <summary>
        /// Gets/sets the appearance of the calculator button.
        /// </summary>
        [ LocalizedDescription("LD_CalculatorButton_P_Appearance") ]
        [ LocalizedCategory("LC_Appearance") ]   
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
        public AppearanceBase Appearance
        {
            get 
            {
                if ( this.appearanceHolder == null )
                {
                    this.appearanceHolder = new AppearanceHolder();
                    // The handler is attached once, when the holder is created, so changes made
                    // inside the appearance reach OnSubObjectPropChanged.
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearanceHolder.Appearance;
            }
            set
            {
                // Don't make a holder if the value hasn't changed
                //
                if ( !( this.appearanceHolder != null &&
                    this.appearanceHolder.HasAppearance &&
                    value == this.appearanceHolder.Appearance ) )
                {
                    if ( this.appearanceHolder == null )
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.appearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyID.Appearance );
                }
            }
        }

        /// <summary>
        /// Gets/sets the hot tracking appearance of the calculator button.
        /// </summary>
        [ LocalizedDescription("LD_CalculatorButton_P_HotTrackingAppearance") ]
        [ LocalizedCategory("LC_Appearance") ]   
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
        public AppearanceBase HotTrackingAppearance
        {
            get 
            {
                if ( this.hotTrackingAppearanceHolder == null )
                {
                    this.hotTrackingAppearanceHolder = new AppearanceHolder();
                    this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.hotTrackingAppearanceHolder.Appearance;
            }
            set
            {
                // Don't make a holder if the value hasn't changed
                //
                if ( !( this.hotTrackingAppearanceHolder != null &&
                    this.hotTrackingAppearanceHolder.HasAppearance &&
                    value == this.hotTrackingAppearanceHolder.Appearance ) )
                {
                    if ( this.hotTrackingAppearanceHolder == null )
                    {
                        this.hotTrackingAppearanceHolder = new AppearanceHolder();
                        this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.hotTrackingAppearanceHolder.Appearance = value;

                    // Reports PropertyID.Appearance, the same ID the normal appearance uses.
                    // Listeners cannot tell the two changes apart by ID.
                    this.NotifyPropChange( PropertyID.Appearance );
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject AccessibilityObject
        {
            get
            {
                if (this.accessibleObject == null)
                    this.accessibleObject = this.CreateAccessibilityInstance();
                return this.accessibleObject;
            }
        }

        /// <summary>
        /// Button's accessible description.
        /// </summary>
        [ LocalizedCategory("LC_Accessibility"), LocalizedDescription("LD_CalculatorButton_P_AccessibleDescription"), DefaultValue(null), Localizable(true) ]
        public string AccessibleDescription
        {
            get { return this.accessibleDescription; }
            set { this.accessibleDescription = value; }
        }

        [ LocalizedCategory("LC_Accessibility"), LocalizedDescription("LD_CalculatorButton_P_AccessibleName"), DefaultValue(null), Localizable(true) ]
        public string AccessibleName
        {
            get { return this.accessibleName; }
            set { this.accessibleName = value; }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        internal bool ButtonShouldSerialize
        {
            get
            {
                // Decides whether the designer writes anything for this button. AccessibleName is
                // not part of this check, so a button whose only change is its AccessibleName
                // reports false.
                return	
                    this.ShouldSerializeAppearance() ||
                    this.ShouldSerializeHotTrackingAppearance() ||
                    base.ShouldSerializeTag() ||
                    this.ShouldSerializeType() || 
                    this.ShouldSerializeText() || 
                    this.ShouldSerializeVisible() || 
                    this.ShouldSerializeKeyCode() ||
                    this.accessibleDescription != null ||
                    this.ShouldSerializeKeyCodeAlternate();
            }
        }

        /// <summary>
        /// Resets the <see cref="Appearance"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            if (this.HasAppearance )
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange( PropertyID.Appearance );
            }
        }

        /// <summary>
        /// Resets the <see cref="HotTrackingAppearance"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackingAppearance()
        {
            if (this.HasHotTrackingAppearance )
            {
                this.hotTrackingAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyID.Appearance );
            }
        }

        /// <summary>
        /// Resets the <see cref="Visible"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            // The default is true, which matches ShouldSerializeVisible.
            if ( this.visible == false )
            {
                this.visible = true;
                this.NotifyPropChange( PropertyID.Visible );
            }
        }

        /// <summary>
        /// Resets the <see cref="Text"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            if (this.ShouldSerializeText())
            {
                // Sets the text back to the table label for the index.
                this.text = CalculatorButton.GetBasicInitInfoFromIndex(this.index).Text;

                this.NotifyPropChange( PropertyID.Text );
            }
        }
        /// <summary>
		/// Resets the <see cref="KeyedSubObjectBase.Key"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void ResetKey()
		{
			// ShouldSerializeKey always returns true, so this always sets the key to the table
			// label for the index.
			if ( this.ShouldSerializeKey() )
				this.Key = CalculatorButton.GetBasicInitInfoFromIndex(this.index).Text;
		}

        /// <summary>
        /// Resets the <see cref="Type"/> property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetType()
		{
			if ( this.ShouldSerializeType() )
                this.type = CalculatorButton.GetBasicInitInfoFromIndex(this.index).Type; 
		}

        /// <summary>
        /// Indicates if <see cref="Appearance"/> is different than 
        /// it's default value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get
            {
                return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Indicates if <see cref="HotTrackingAppearance"/> is different than 
        /// it's default value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackingAppearance
        {
            get
            {
                return this.hotTrackingAppearanceHolder != null && this.hotTrackingAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Determines if the <see cref="KeyedSubObjectBase.Key"/> property should be serialized
		/// </summary>
		/// <returns>True if the Key property should be serialized, otherwise false</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public override bool  ShouldSerializeKey()
		{
			// The key is always serialized, even when it equals the default label.
			return true;
		}

        /// <summary>
        /// Returns true if <see cref="Appearance"/> has been modified since it's creation
        /// </summary>
        /// <returns>True if <see cref="Appearance"/> has been modified since it's creation, otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAppearance()
        {
            return  this.HasAppearance &&
                this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Returns true if <see cref="HotTrackingAppearance"/> has been modified since it's creation
        /// </summary>
        /// <returns>True if <see cref="HotTrackingAppearance"/> has been modified since it's creation, otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeHotTrackingAppearance()
        {
            return this.HasHotTrackingAppearance &&
                this.hotTrackingAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Returns true if <see cref="Visible"/> has been modified since it's creation
        /// </summary>
        /// <returns>True if <see cref="Visible"/> has been modified since it's creation, otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeVisible()
        {
            // Only a hidden button is serialized.
            return (this.visible == false);
        }

        /// <summary>
        /// Returns true if <see cref="Text"/> has been modified since it's creation
        /// </summary>
        /// <returns>True if <see cref="Text"/> has been modified since it's creation, otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeText()
        {
            return (this.text != CalculatorButton.GetBasicInitInfoFromIndex(this.index).Text);
        }

        /// <summary>
        /// Returns true if <see cref="Type"/> has been modified since it's creation
        /// </summary>
        /// <returns>True if <see cref="Type"/> has been modified since it's creation, otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeType()
        {
            return this.type != CalculatorButton.GetBasicInitInfoFromIndex(this.index).Type;
        }

        /// <summary>
        /// Merges the layers of the normal appearance in the order given by the application style.
        /// The order is: style role before, then this button's appearance, then the calculator's
        /// button appearance, then style role after, then calculator defaults. Last come the table
        /// fore color, centered horizontal alignment and middle vertical alignment. Each layer
        /// fills only the properties still requested.
        /// </summary>
        internal void ResolveAppearance(CalculatorButtonUIElement element, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            AppStyling.ResolutionOrderInfo order = AppStyling.StyleUtils.GetResolutionOrder(element != null ? element.UltraCalculator : null);

            AppStyling.UIRole role = element != null ? element.UIRole : null;						

            if (order.UseStyleBefore && role != null)
            {
                role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.Normal);
            }

            if (this.HasAppearance && order.UseControlInfo)
            {
                this.appearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);

                // Stops early once every requested property has been resolved.
                if (requestedProps == AppearancePropFlags.Empty)
                    return;
            }

            if (order.UseControlInfo)
            {
                // When a style applies, element is treated as non-null here. A null element only
                // changes the style lookup.
                element.UltraCalculator.ResolveButtonAppearance(ref appData, ref requestedProps, false);
            }

            if (order.UseStyleAfter && role != null)
            {
                role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.Normal);
            }

            // Runs whatever UseControlInfo says, so defaults always fill in the properties still
            // missing.
            element.UltraCalculator.ResolveButtonAppearanceDefaults(ref appData, ref requestedProps);

            if ((AppearancePropFlags.ForeColor & requestedProps) != 0 &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {                
                // The fore color comes from the table by index, for example blue for digits and
                // red for operators.
                appData.ForeColor = CalculatorButton.GetBasicInitInfoFromIndex(this.Index).ForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }            

            if ((AppearancePropFlags.TextHAlign & requestedProps) != 0 &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appData.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if ((AppearancePropFlags.TextVAlign & requestedProps) != 0 &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appData.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
        }

        /// <summary>
        /// Same layering as ResolveAppearance, but with the MouseOver role state. No defaults step
        /// and no fixed alignment are applied, so properties left unresolved stay unset for the
        /// caller to fill.
        /// </summary>
        internal void ResolveHotTrackingAppearance(CalculatorButtonUIElement element, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            AppStyling.ResolutionOrderInfo order = AppStyling.StyleUtils.GetResolutionOrder(element != null ? element.UltraCalculator : null);

            AppStyling.UIRole role = element != null ? element.UIRole : null;						

            if (order.UseStyleBefore && role != null)
            {
                role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.MouseOver);
            }

            if (this.HasHotTrackingAppearance && order.UseControlInfo)
            {
                this.hotTrackingAppearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);

                if (requestedProps == AppearancePropFlags.Empty)
                    return;
            }

            element.UltraCalculator.ResolveHotTrackingAppearance(ref appData, ref requestedProps);

            if (order.UseStyleAfter && role != null)
            {
                role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.MouseOver);
            }
        }

        internal static CalculatorButtonInitializationInfo GetBasicInitInfoFromIndex(int index)
        {
            if (CalculatorButton.items == null)
            {
                // Built once on first use and shared by every instance. An index is the position
                // in this table; ShouldSerializeX and ResetX compare the current value against the
                // entry at that position, so moving or removing an entry changes which values
                // count as defaults for buttons already saved in form designs.
                CalculatorButton.items = new CalculatorButtonInitializationInfo[] 
				{	
					new CalculatorButtonInitializationInfo( Keys.Control | Keys.L, Keys.None, "MC",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Red),	// memory clear
					new CalculatorButtonInitializationInfo( Keys.Control | Keys.R, Keys.None, "MR", CalculatorButtonType.ActionButton, System.Drawing.Color.Red),		// memory recall
					new CalculatorButtonInitializationInfo( Keys.Control | Keys.M, Keys.None, "MS", CalculatorButtonType.ActionButton, System.Drawing.Color.Red),		// memory store
					new CalculatorButtonInitializationInfo( Keys.Control | Keys.P, Keys.None, "M+", CalculatorButtonType.ActionButton, System.Drawing.Color.Red),		// memory plus

					new CalculatorButtonInitializationInfo( Keys.D7, Keys.NumPad7, "7",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D4, Keys.NumPad4, "4",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D1, Keys.NumPad1, "1",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D0, Keys.NumPad0, "0",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D8, Keys.NumPad8, "8",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D5, Keys.NumPad5, "5",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D2, Keys.NumPad2, "2",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.F9, Keys.None, "+/-",
					CalculatorButtonType.OperatorImmediateAction,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D9, Keys.NumPad9, "9",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D6, Keys.NumPad6, "6",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D3, Keys.NumPad3, "3",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.Decimal, Keys.OemPeriod, ".",
					CalculatorButtonType.Numeric,  System.Drawing.Color.Blue),

					new CalculatorButtonInitializationInfo( Keys.Oem2, Keys.Divide, "/",
					CalculatorButtonType.Operator,  System.Drawing.Color.Red), 
					new CalculatorButtonInitializationInfo( Keys.D8 | Keys.Shift, Keys.Multiply, "*",
					CalculatorButtonType.Operator,  System.Drawing.Color.Red), 
					new CalculatorButtonInitializationInfo( Keys.OemMinus, Keys.Subtract, "-",
					CalculatorButtonType.Operator,  System.Drawing.Color.Red), 
					new CalculatorButtonInitializationInfo( Keys.Oemplus | Keys.Shift, Keys.Add, "+",
					CalculatorButtonType.Operator,  System.Drawing.Color.Red), 
					new CalculatorButtonInitializationInfo( Keys.D2 | Keys.Shift, Keys.None, "sqrt",
					CalculatorButtonType.OperatorImmediateAction,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.D5 | Keys.Shift, Keys.None, "%",
					CalculatorButtonType.OperatorImmediateAction,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.R, Keys.None, "1/x",
					CalculatorButtonType.OperatorImmediateAction,  System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.Enter, Keys.Oemplus, "=",
					CalculatorButtonType.OperatorPerformPendingCalculations,  System.Drawing.Color.Red),
					
					new CalculatorButtonInitializationInfo( Keys.Shift | Keys.F1, Keys.None, "C1",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.Shift | Keys.F2, Keys.None, "C2",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.F15, Keys.None, "C3",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.F16, Keys.None, "C4",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.F13, Keys.None, "C5",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.F14, Keys.None, "C6",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.F15, Keys.None, "C7",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Blue),
					new CalculatorButtonInitializationInfo( Keys.F16, Keys.None, "C8",	 CalculatorButtonType.ActionButton, System.Drawing.Color.Blue),

					new CalculatorButtonInitializationInfo( Keys.Back, Keys.None, "Backspace", CalculatorButtonType.ActionButton, System.Drawing.Color.Red), 	// backspace
					new CalculatorButtonInitializationInfo( Keys.Delete, Keys.None, "CE", CalculatorButtonType.ActionButton, System.Drawing.Color.Red),		// clear entry
					new CalculatorButtonInitializationInfo( Keys.Escape, Keys.None, "C", CalculatorButtonType.ActionButton, System.Drawing.Color.Red),			// clear button
				};
            }
            // No bounds check: an index outside the table throws IndexOutOfRangeException. A
            // button built with the key-and-type constructor keeps index -1, so any default lookup
            // on it throws.
            return CalculatorButton.items[index];
        }

        /// <summary>
        /// Type is not reset here, and AccessibleName is kept. Only AccessibleDescription is
        /// cleared directly.
        /// </summary>
        internal void ResetAll()
        {
            this.ResetAppearance();
            this.ResetHotTrackingAppearance();
            this.ResetKey();
            this.ResetTag();
            this.ResetText();
            this.ResetVisible();
            this.ResetKeyCode();
            this.ResetKeyCodeAlternate();

            this.accessibleDescription = null;
        }

        /// <summary>
        /// Returns a string representation of the calculator button.
        /// </summary>
        /// <returns>A representation of the calculator button.</returns>
        public override string ToString()
        {
            // Chooses text, then key, then index. Comparing against string.Empty means a null Text
            // or Key also counts as present.
            if( this.Text!= string.Empty)
                return "Text = " + this.Text;
            else if( this.Key!= string.Empty)
                return "Key = " + this.Key;
            else 
                return "Index = " + this.Index.ToString();
        }

        /// <summary>
        /// Notification about an object whose property has been changed
        /// </summary>
        /// <param name="propChange">PropChangeInfo for the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Sends changes from inner appearances up to the owner, wrapped in a single
            // button-level ID.
            this.NotifyPropChange(PropertyID.CalculatorButtonPropChange, propChange);
        }

        /// <summary>
        /// Creates a new instance of the accessible object
        /// </summary>
        protected virtual AccessibleObject CreateAccessibilityInstance()
        {
            // Returns the wrapped AccessibleObject, not the wrapper itself.
            return new CalculatorButtonAccessibleObject(this).AccessibleObject;
        }

		#region CalculatorButtonTypeConverter

        /// <summary>
		/// Custom EditorTypeConverter class for the CalculatorButton class. Used for 
		/// getting the InstanceDescriptor for the CalculatorButton
		/// </summary>
        public sealed class CalculatorButtonTypeConverter : ExpandableObjectConverter
		{
			#region CanConvertTo

			/// <summary>
			/// Gets a value indicating whether this type converter can convert an object in the specified source type to the native type of the converter.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you wish to convert to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( typeof( InstanceDescriptor ) == destinationType )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			#endregion // CanConvertTo

			#region ConvertTo

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">The CultureInfo to use as the current culture.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
				object value,	Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_0") );

				// Only support converting to instance descriptor
				//
				if ( typeof( InstanceDescriptor ) == destinationType && value is CalculatorButton )
				{
					CalculatorButton button = (CalculatorButton)value;

					// The constructor is found by reflection; when it is missing, the base
					// conversion is used.
					System.Reflection.ConstructorInfo ci = typeof( CalculatorButton ).GetConstructor(new Type[] {
																												typeof(int)
																											}
												);
					if ( ci != null )
						return new InstanceDescriptor( ci, new object[] {
																	button.Index }, false);
				}            		
                
				// Invoke base class implementation
				//
				return base.ConvertTo( context, culture, value, destinationType ); 
			}
			
			#endregion // ConvertTo
		}

		#endregion // CalculatorButtonTypeConverter 

			#region CalculatorButtonAccessibleObject

		/// <summary>
		/// A derived <i>AccessibleObject</i> object for a 'CalculatorButton'.
		/// </summary>
		public class CalculatorButtonAccessibleObject : AccessibleObjectWrapper
        {
            #region Private Vars

            private CalculatorButton button;

            #endregion Private Vars

            #region Constructor

            /// <summary>
		    /// Constructs a new instance of a <i>CalculatorButtonAccessibleObject</i>.
		    /// </summary>
		    /// <param name="button">The associated calculater button.</param>
		    public CalculatorButtonAccessibleObject(CalculatorButton button)
		    {
				this.button = button;
		    }

			#endregion // Constructor
            #region Button

		    /// <summary>
		    /// Gets the 'CalculatorButton' instance which this
		    /// accessible object represents.
		    /// </summary>
		    public CalculatorButton Button 
		    {
			    get 
			    {
				    return this.button; 
			    }
		    }
            #endregion Button
            #region Calculator

		    /// <summary>
		    /// The 'UltraCalculator' control instance.
		    /// </summary>
		    public UltraCalculator Calculator
		    {
			    get	
				{
					// Null when the button is not in a CalculatorButtonCollection. Every member
					// below then reports an empty or null result.
					CalculatorButtonCollection buttons = this.Button.PrimaryCollection as CalculatorButtonCollection;
					return buttons!=null ? buttons.Control : null;
				} 
		    }
			#endregion Calculator
            #region UIElement

		    /// <summary>
		    /// Gets the 'UIElement' for the associated calculator button instance.
		    /// </summary>
		    public UIElement UIElement
		    {
			    get
			    {
				    UltraCalculator calc = this.Calculator;
				    // Checking IsDisposed first avoids walking the element tree of a disposed
				    // control.
				    return calc != null && !calc.IsDisposed ? calc.UIElement.GetDescendant( typeof 	( CalculatorButtonUIElement ), this.Button ) : null;
			    }
		    }
			#endregion UIElement
            #region GetMarshalingControl

		    /// <summary>
		    /// Returns the associated control.
		    /// </summary>
		    protected override Control GetMarshallingControl()
		    {
			    return this.Calculator;
		    }
			#endregion GetMarshalingControl
            #region Parent

		    /// <summary>
		    /// Returns the parent accessible object for this calculator button.
		    /// </summary>
		    public override AccessibleObject Parent
		    {
			    get
			    {
				    UltraCalculator calc = this.Calculator;
				    return calc != null ? calc.AccessibilityObject : null;
			    }
		    }

		    #endregion Parent
            #region Role

		    /// <summary>
		    /// Gets the 'UltraCalculator' role.
		    /// </summary>
		    public override AccessibleRole Role 
		    {
				get { return AccessibleRole.PushButton; }
		    }

		    #endregion Role
            #region Name
	
		    /// <summary>
		    /// Gets the accessible name of this object.
		    /// </summary>
		    public override string Name
		    {
				get 
				{ 
					// A name assigned through the setter takes priority. Next comes
					// AccessibleName, and then Text with its mnemonic markers removed.
					string name = base.Name;
					if (name == null)
					{
						if (this.Button.AccessibleName != null)
							name = this.Button.AccessibleName;
						else
							name = Utilities.StripMnemonics( this.Button.Text );
					}
					return name;
				}

				set	{ base.Name = value; }
		    }

		    #endregion Name
            #region KeyboardShortcut

		    /// <summary>
		    /// Returns the keyboard shortcut string.
		    /// </summary>
		    public override string KeyboardShortcut
		    {
			    get
			    {
				    // Reports only the primary key code; the alternate key is not exposed.
				    return Infragistics.Win.Utilities.GetLocalizedKeyString( this.Button.KeyCode );
			    }
		    }

		    #endregion KeyboardShortcut
            #region State

		    /// <summary>
		    /// Gets the current state of the s' element object'.
		    /// </summary>
		    public override AccessibleStates State 
		    {
			    get 
			    {
				    AccessibleStates states = (AccessibleStates)0;

				    CalculatorButton button = this.button;
				    UIElement element = null;
				    UltraCalculator calc = this.Calculator;

				    // A button is invisible when it is hidden, when the calculator reports it is
				    // not shown, or when it has no element or its element's clip rectangle is
				    // empty.
				    if ( !button.Visible || ( calc != null && ! ( calc.IsButtonVisible( button ) ) ) )
				    {
					    states |= AccessibleStates.Invisible;
				    }
				    else
				    {
					    element = this.UIElement;
					    if ( element == null || element.ClipRect.IsEmpty )
						    states |= AccessibleStates.Invisible;
				    }

				    // A disabled or invisible button is also reported as unavailable. Pressed and
				    // hot-tracked states are checked only for a visible, enabled button element.
				    if ( element != null && ! ( element.Enabled ) )
					    states |= AccessibleStates.Unavailable;
				    else if ( ( states & AccessibleStates.Invisible ) != 0 )
					    states |= AccessibleStates.Unavailable;
				    else
				    {
					    ButtonUIElementBase buttonBaseElement = element as ButtonUIElementBase;
					    if ( buttonBaseElement != null )
					    {
						    if ( buttonBaseElement.IsMouseDownAndOver )
							    states |= AccessibleStates.Pressed;
						    else if ( buttonBaseElement.IsMouseOver )
							    states |= AccessibleStates.HotTracked;
					    }
				    }

				    return states; 
			    }
		    }
			#endregion State
			#region DefaultAction

		    /// <summary>
		    /// Returns the default accessible action for the associated
		    /// 'CalculatorButton' element object.
		    /// </summary>
		    public override string DefaultAction
		    {
			    get 
			    { 
				    return Shared.SR.GetString("AccessibleActionCalculatorButtonPush");
			    }
		    }

		    #endregion DefaultAction
            #region DoAction

		    /// <summary>
		    /// Performs the default accessible action for the associated
		    /// 'CalculatorButton' element object.
		    /// </summary>
		    public override void DoDefaultAction()
		    {
			    UltraCalculator calc = this.Calculator;
			    if (calc != null)
				    calc.PushButton( this.Button );
		    }

		    #endregion DoAction
            #region GetChildCount

		    /// <summary>
		    /// Retrieves the child of the 'CalculatorButton' element object.
		    /// </summary>
		    /// <returns>Numeric ID or an IAccessible interface.</returns>
		    public override int GetChildCount()
		    {
			    return 0;
		    }
			#endregion GetChildCount
            #region Navigate

		    /// <summary>
		    /// Navigates to another 'CalculatorButton'.
		    /// </summary>
		    /// <param name="navdir">Relational direction to navigate to another UI element from this calculator button.</param>
            /// <returns>An <see cref="AccessibleObject"/> or null.</returns>
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
		    {
			    switch ( navdir )
			    {
				    case AccessibleNavigation.Up:
				    case AccessibleNavigation.Down:
				    case AccessibleNavigation.Left:
				    case AccessibleNavigation.Right:
				    case AccessibleNavigation.Next:
				    case AccessibleNavigation.Previous:
					    // Directional and sequential navigation among buttons is handled by the
					    // calculator. Without a calculator, the result is null, not the base
					    // behavior.
					    if ( this.Calculator != null )
						    return this.Calculator.NavigateChildren( navdir, this.Button );
					    return null;
			    }
			    return base.Navigate( navdir );
		    }


		    #endregion Navigate
            #region Bounds

		    /// <summary>
		    /// Gets the 'CalculatorButton' children element bounds
		    /// </summary>
		    public override System.Drawing.Rectangle Bounds
		    {
			    get
			    {
				    UIElement element = this.UIElement;
				    Control control = element == null ? null : element.Control;

				    // Empty when there is no element or the control is gone, so no screen
				    // conversion runs on a disposed control.
				    return control != null && ! ( control.IsDisposed ) && ! ( control.Disposing ) 
					    ? control.RectangleToScreen( element.Rect )
					    : System.Drawing.Rectangle.Empty;
			    }
		    }
		    #endregion Bounds
        }

        #endregion CalculatorButtonAccessibleObject 

    }
}
