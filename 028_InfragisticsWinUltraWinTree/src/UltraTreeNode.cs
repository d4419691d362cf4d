using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Text.Json.Serialization;
#pragma warning disable 0618

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Notifications;



namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTreeNode : KeyedSubObjectBase,
        ISerializable,
        System.ICloneable,
        System.IComparable,
        ISelectableItem,
        IDeserializationCallback,
        INotificationBadgeProvider
	{
        /// <summary>
		/// Gets the resolved item height.
        /// </summary>
        [LocalizedDescription("LD_UltraTreeNode_P_ItemHeightResolved")]
        [LocalizedCategory("LC_Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[JsonIgnore]
		public int ItemHeightResolved
        {
            get
            {
				// first check for a defaulted override (this includes before the 
				// override is created)
				if ( this.HasOverride && this.overrideObj.ShouldSerializeItemHeight( ) )
					return this.overrideObj.ItemHeight;

				// nope, check for inherited
				// get the nodes override by level
				Override nodeOverride = this.GetNodesOverride();

				if ( nodeOverride != null && nodeOverride.ShouldSerializeItemHeight( ) )
					return nodeOverride.ItemHeight;

				if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeItemHeight( ) )
					return this.owningControl.NodeLevelOverrides[ this.level ].ItemHeight;

				// otherwise, just return the size
				int retVal = -1;

				if ( null != this.owningControl )
					retVal = this.owningControl.ItemHeightResolved;

				if ( -1 == retVal )
					retVal = this.Size.Height;

				return retVal;
            }
        }

		internal int Indentation
		{
			get
			{
				int iRetVal = 0;

				if ( ! this.IsRootLevelNode || 
					( null != this.owningControl && this.owningControl.ShouldIndentRootLevel ) )
				{
					if ( null == this.owningControl || false == this.owningControl.IsViewStyleOutlookExpress )
						iRetVal = this.owningControl.IndentResolved;
				}

				return iRetVal;
			}
		}

		/// <summary>
		/// The calculated node height
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Use Bounds property instead.", false)]
		public void CalcItemSize(out int height, out int width)
		{
			this.CalcItemSizeInternal(out height, out width);
		}


		private void CalcItemSizeInternal(out int height, out int width)
		{
			height = width = 0;

			// no metrics change? get out
			//
			if (this.owningControl == null || this.owningControl.MetricsVersion == this.metricsVersion)
			{
				height = this.size.Height;
				width = this.size.Width;
				return;
			}


            UIElementBorderStyle borderStyle = this.BorderStyleNodeResolved;
            UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(borderStyle, Border3DSide.All);
			// Top and bottom border widths are added here for the column path, and again near the
			// end of the text path. The text path resets height later, so this early addition only
			// survives when columns are shown.
			height += borders.Top + borders.Bottom;

			if ( this.ShowColumnsResolved )
			{
				UltraTreeColumnSet columnSet = this.DisplayColumnSetResolved;

				Size preferredSize = columnSet.LayoutManager.PreferredNodeSize;
				width = preferredSize.Width;
                width += borders.Left + borders.Right;
				height += preferredSize.Height;

				// In column mode the indent comes from Indentation, which yields zero for Outlook
				// Express view style; the text path below adds IndentResolved directly without
				// that check.
				width += this.Indentation;
				this.size = new Size(width, height);
				this.metricsVersion = this.owningControl.MetricsVersion;
				return;
			}

            GlyphType gType = this.IsStyleOptionButton ?
                GlyphType.OptionButton : GlyphType.CheckBox;
            UltraTree ownerCtrl = this.Control;
            Size checkBoxGlyphSize = ownerCtrl != null
                ? UIElementDrawParams.GetGlyphSize(gType, null, null, ownerCtrl.UIElement)
                : GlyphInfoBase.DefaultGlyphSize;

            // This dereferences owningControl, which is known to be non-null here because the
            // early return above handles the null case.
            checkBoxGlyphSize = this.owningControl.AdjustForTouchMode(checkBoxGlyphSize);

			// The label-edit box size is taken here, but width is reset to zero and height is
			// overwritten further down, so these values do not reach the stored size.
			if (!this.UseEditorResolved && this.IsEditing
				&& this.owningControl != null && this.owningControl.LabelEditNode.Active)
			{
				height = this.owningControl.LabelEditNode.Height;
				width = this.owningControl.LabelEditNode.Width;

				if (this.IsStyleCheckBox || this.IsTriStateCheckBox || this.IsStyleOptionButton)
				{
					if (this.Text.Length < 2)
						width += checkBoxGlyphSize.Width + 3;
				}
			}

			Graphics gr = TreeUtils.GetCachedGraphics( this.owningControl );

			// use the appearance if we are editing
			//
			AppearanceData appData = new AppearanceData( );
			// The requested property set is reduced in place by the resolve calls, so the flags
			// must be reset for each measurement.
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x3E00008;

            bool editMode = this.IsEditing;

            EmbeddableEditorBase editor = this.EditorResolved;


            if (editMode
                && editor != null
                )
			{
				this.ResolveLabelEditAppearance( ref appData, ref requestedProps );
			}
			else
			{
				this.ResolveAppearance( ref appData, ref requestedProps,
					this.IsHotTracking, this.IsActive, this.Selected, this.Expanded );
			}

			// A font created from appearance data is owned by this method and disposed after
			// measuring; the control's own font is never disposed here.
			Font font = this.Control.Font;
			Font fontToRelease = null;
			if (appData.HasFontData)
			{
				fontToRelease = appData.CreateFont( font );
				if ( null != fontToRelease )
					font = fontToRelease;
			}

			// Cache the results of resolving the multiline property.
			// 
			this.multilineCached = this.MultilineResolved;


			// Width restarts at zero so the layout below is measured from the node's left edge;
			// the edit-box width computed above is discarded.
			width = 0;
			this.imageHeight = 0;
			this.imageWidth = 0;

            if (this.IsStyleCheckBox 
                || this.ReserveCheckBoxSpaceResolved
                || this.IsStyleOptionButton)
			{
				// size of the checkbox plus some space
				width += checkBoxGlyphSize.Width + 3;
                // Height is assigned, not accumulated, so the border height added at the start is
                // dropped here and added back once near the end. Example: a 13x13 glyph gives
                // width 16 and height 16 before images and text.
                height = checkBoxGlyphSize.Height + 3;
			}

			// Image-list images all share one ImageSize, so that size is used rather than the
			// resolved per-node image size.
			if (null != this.owningControl.ImageList && this.isImageFromImageList)
			{
				this.imageHeight = this.owningControl.ImageList.ImageSize.Height;
				this.imageWidth = this.owningControl.ImageList.ImageSize.Width;
			}
			else
			{
				Size imageSize = this.ImageSizeResolved;
				this.imageHeight = imageSize.Height;
				this.imageWidth = imageSize.Width;
			}

            if (this.imageWidth > 0)
                width += this.imageWidth + 3;

            if (this.NodeStyleResolved != NodeStyle.Standard)
                width += this.GlyphPaddingResolved;

			// Height becomes the taller of the glyph and the image; later steps only ever raise
			// it.
			height = Math.Max( height, imageHeight );

			if ( this.HasLeftImages )
				width += ( this.owningControl.LeftImagesSize.Width + this.owningControl.ImagePadding ) * this.LeftImages.Count;

			// This condition matches Indentation except for the Outlook Express check, so the two
			// paths can disagree about root indentation.
			if (!this.IsRootLevelNode || this.owningControl.ShouldIndentRootLevel)
				width += this.owningControl.IndentResolved;

			// Take border width into consideration.
			//
			width += borders.Left;

			// textOffset marks where the label starts: after glyph, image, left images, indent and
			// left border. CalculateLabelSize reads it while editing to position the edit area, so
			// it must be set before that call.
			this.textOffset = width;
			Size labelSize = this.CalculateLabelSize( gr, font, this.TextToRender, this.multilineCached, null != editor, 0, 0, true );
			this.textWidth = labelSize.Width;
			// Clearing the unconstrained size makes any later consumer re-measure it against the
			// new metrics.
			this.unconstrainedTextSize = Size.Empty;

            height = Math.Max( height, labelSize.Height );
			
			width += labelSize.Width;
		
			// release the font
			//
			if (null != fontToRelease)
				fontToRelease.Dispose( );

			// release the cached graphics object
			//
			TreeUtils.ReleaseCachedGraphics( this.owningControl, gr );

			// Left image widths were added before the text; only their height is checked here,
			// after the label height is known.
			if ( this.HasLeftImages )
			{
				// Images can be taller than normal text.
				//
				if ( this.owningControl.LeftImagesSize.Height > height )
					height = this.owningControl.LeftImagesSize.Height;
			}

			if ( this.HasRightImages )
			{
				if ( this.owningControl.RightImagesSize.Height > height )
					height = this.owningControl.RightImagesSize.Height;
				
				// Example: three right images 16 wide with padding 2 add (16 + 2) * 3 = 54 pixels.
				width += ( this.owningControl.RightImagesSize.Width + this.owningControl.ImagePadding ) * this.RightImages.Count;
			}

            width += borders.Right;
            height += borders.Top + borders.Bottom;

            // The version is stored before the final clamps, which cannot fail, so the cached size
            // and version stay in step.
            this.metricsVersion = this.owningControl.MetricsVersion;
            
            // The node should not be smaller than the size of the expansion glyph.
            //
            if (height < this.owningControl.ExpansionIndicatorSizeResolved.Height)
                height = this.owningControl.ExpansionIndicatorSizeResolved.Height;

            // Floors keep every node at least 4 wide and 16 high, even with no text, images or
            // glyphs.
            width = Math.Max(4, width);
            height = Math.Max(16, height);
            this.size = new Size(width, height);

            // The stored size already includes the touch-mode adjustment, so callers must not
            // adjust it again.
            this.size = this.owningControl.AdjustForTouchMode(this.size);
        }

		internal Size CalculateLabelSize( Graphics gr, Font font, string text, 
			bool multiline, bool addExtraSpaceWhileEditing, int maxWidth, int maxHeight, bool constrained )
		{			
			// Zero means no limit for both mh and mw. A node limit of zero defers to the caller's
			// limit; otherwise the smaller positive limit wins. Example: MaxLabelWidth 200 with
			// maxWidth 150 gives mw 150.
			int mh = 0, mw = 0;
			if ( constrained )
			{
				mh = this.MaxLabelHeightResolved;
				mw = this.MaxLabelWidthResolved;

				if ( 0 == mw ) mw = maxWidth;
				else if ( maxWidth > 0 ) mw = Math.Min( mw, maxWidth );

				if ( 0 == mh ) mh = maxHeight;
				else if ( maxHeight > 0 ) mh = Math.Min( mh, maxHeight );
			}

			Size labelSize;
			string extraText = null;
			bool editMode = this.IsEditing;
			if ( editMode )
			{
				if ( null != this.owningControl )
				{
                    // Even when there's no x-axis scrolling, the edit control should
                    // get cut off at the point where the track begins.
                    //
					Rectangle trackRect = this.owningControl.ViewableArea;
					// The left edge of the label on screen is the node's left minus the horizontal
					// scroll, plus the viewable area's left and the text offset, clamped so it
					// never starts left of the viewable area.
					int overallLeft = this.OverallLeft - owningControl.GetScrollPosition(ScrollBarType.horizontal);
					overallLeft += trackRect.Left + this.textOffset;
					overallLeft = Math.Max(overallLeft, trackRect.Left);
					// While editing, width is capped to the space left before the right edge of
					// the viewable area. Example: right edge 300 and left 120 cap mw at 180.
					if (mw < 1 || mw > (trackRect.Right - overallLeft))
						mw = trackRect.Right - overallLeft;
				}

				if ( addExtraSpaceWhileEditing )
				{
					extraText = "Wj";

					// When multiline, the extra text is appended to the text itself
					// instead of being measured separately.
					//
					if ( this.multilineCached )
					{
						if ( null == text || 0 == text.Length )
							text = extraText;
						else
							text += extraText;

						extraText = null;
					}				
				}
			}

			EmbeddableEditorBase editor = this.EditorResolved;

			// An editor measures the label itself, and the GDI flags, empty-text minimum and touch
			// adjustment below do not apply to it.
			if ( editor != null )
                labelSize = editor.GetSize(this.owningControl.EditorOwner, this, false, true, IsEditing, mw);
			else
			{
				GdiDrawStringFlags flags = DrawUtility.GetGdiDrawStringFlags((Infragistics.Win.UltraControlBase)this.owningControl );
				RightToLeft rightToLeft = RightToLeft.No;

				if ( null != this.owningControl )
					rightToLeft = this.owningControl.RightToLeft;

				if ( RightToLeft.Yes == rightToLeft )
				{
					// For right-to-left layout one GDI flag is set and another cleared; the shown
					// code gives no names for these values.
					flags |= (GdiDrawStringFlags)8;
					flags &= ~(GdiDrawStringFlags)4;
				}

				// Empty or null text measures as MINIMUM_SIZE instead of calling MeasureString.
				if ( null == text || 0 == text.Length )
					labelSize = MINIMUM_SIZE;
				else
				{
					// Wrapped measuring only applies when there is a positive width limit;
					// otherwise multiline text is measured unbounded.
					if ( mw > 0 && multilineCached )
						labelSize = Size.Ceiling( DrawUtility.MeasureString( gr, text, font, mw, flags ) );
					else
						labelSize = Size.Ceiling( DrawUtility.MeasureString( gr, text, font, flags ) );
				}

                UltraTree t = this.owningControl;
                if ( t != null )
                    labelSize = t.AdjustForTouchMode( labelSize );
			}

			// .NET behavior considers bold to add empty space
			// between glyphs for single-line text.
			if ( font != null && font.Bold )
				labelSize = new Size( labelSize.Width + 2, labelSize.Height );
			
			if ( constrained )
			{
				// Store the label size without any resolved dimensions.
				//
				if ( false == editMode || this.constrainedTextSize.IsEmpty )
					this.constrainedTextSize = labelSize;
			}

			// When editing, extra space added b/c the editors are all 4 pixels too small by default.
			//
			if ( editMode && addExtraSpaceWhileEditing )
			{
                if (editor == null || editor is EditorWithText)
                {
                    if (extraText != null)
                    {
                        Size extraLabelSize = Size.Ceiling(DrawUtility.MeasureString(gr, extraText, font, DrawUtility.GetGdiDrawStringFlags((Infragistics.Win.UltraControlBase)this.owningControl)));
                        labelSize.Width += extraLabelSize.Width;
                        labelSize.Height = Math.Max(labelSize.Height, extraLabelSize.Height);
                    }
                }
				// Extra height is added for multiline text with no editor when there is no text
				// rectangle yet or the sample text was folded into the text.
				if ( this.multilineCached && editor == null )
				{
					if ( this.textRectangle.IsEmpty || extraText == null )
						labelSize.Height += 4;
				}
			}

			// Without an editor the width is clipped to the limit; editor-measured widths are not
			// clipped but still get the 2-pixel edit margin.
			if ( mw > 0 )
			{
				if ( editor == null )
					labelSize.Width = Math.Min( labelSize.Width, mw );

				if ( editMode && addExtraSpaceWhileEditing )
					labelSize.Width += 2;
			}

			if ( mh > 0 )
				labelSize.Height = Math.Min( labelSize.Height, mh );

			return labelSize;
		}

        /// <summary>
        /// Indicates if space for checkboxes and radio buttons should be reserved.
        /// </summary>
        [LocalizedDescription("LD_UltraTreeNode_P_ReserveCheckBoxSpaceResolved")]
        [LocalizedCategory("LC_Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[JsonIgnore]
		public bool ReserveCheckBoxSpaceResolved
        {
            get
            {
                if (this.HasOverride && this.overrideObj.ShouldSerializeReserveCheckBoxSpace())
                {
                    // Only True reserves space; False and Default both return false once this
                    // level's value is set.
                    if (DefaultableBoolean.True == overrideObj.ReserveCheckBoxSpace)
                        return true;
                    else
                        return false;
                }

                Override ov = GetNodesOverride();
                if (ov != null && ov.ShouldSerializeReserveCheckBoxSpace())
                {
                    if (DefaultableBoolean.True == ov.ReserveCheckBoxSpace)
                        return true;
                    else
                        return false;
                }

                // Lookup order is node override, the node's override by level, the control's level
                // override, then the control; the first set value wins, and without a control the
                // answer is false.
                if (null != this.owningControl && this.owningControl.HasNodeLevelOverride(this.level)
                    && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeReserveCheckBoxSpace())
                {
                    if (DefaultableBoolean.True == owningControl.NodeLevelOverrides[this.level].ReserveCheckBoxSpace)
                        return true;
                    else
                        return false;
                }
                else
                    return this.owningControl != null && this.owningControl.ReserveCheckBoxSpaceResolved;
            }
        }

        /// <summary>
        /// Indicates if space for images should be reserved.
        /// </summary>
        [LocalizedDescription("LD_UltraTreeNode_P_ReserveImageSpaceResolved")]
        [LocalizedCategory("LC_Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[JsonIgnore]
		public bool ReserveImageSpaceResolved
        {
            get
            {
                if (this.HasOverride && this.overrideObj.ShouldSerializeReserveImageSpace())
                {
                    if (DefaultableBoolean.True == overrideObj.ReserveImageSpace)
                        return true;
                    else
                        return false;
                }

                Override ov = GetNodesOverride();
                if (ov != null && ov.ShouldSerializeReserveImageSpace())
                {
                    if (DefaultableBoolean.True == ov.ReserveImageSpace)
                        return true;
                    else
                        return false;
                }

                // Same lookup order as ReserveCheckBoxSpaceResolved; false when no level sets a
                // value and there is no control.
                if (null != this.owningControl && this.owningControl.HasNodeLevelOverride(this.level)
                    && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeReserveImageSpace())
                {
                    if (DefaultableBoolean.True == owningControl.NodeLevelOverrides[this.level].ReserveImageSpace)
                        return true;
                    else
                        return false;
                }
				else
					return this.owningControl != null && this.owningControl.ReserveImageSpaceResolved;
            }
        }

        /// <summary>
        /// Indicates the full path name for the current node.
        /// </summary>
        [LocalizedDescription("LD_UltraTreeNode_P_FullPath")]
        [LocalizedCategory("LC_Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[JsonIgnore]
		public string FullPath
        {
            get
            {
                return GetFullPathName();
            }
        }

        /// <summary>
        /// Returns a unique handle for this node.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraTreeNode_P_Handle")]
        [LocalizedCategory("LC_Data")]
		[JsonIgnore]
		public IntPtr Handle
        {
            get
            {
                // The handle is assigned lazily on first read, only once a control exists; a node
                // without a control reports zero and gets a handle later.
                if (this.handle == (IntPtr)0 && this.owningControl != null)
                    this.handle = this.owningControl.NextHandle;

                return this.handle;
            }
        }

        /// <summary>
        /// Indicates if item label is currently being edited.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraTreeNode_P_IsEditing")]
        [LocalizedCategory("LC_Data")]
		[JsonIgnore]
		public bool IsEditing
        {
            get { return this.editing; }
		}

        /// <summary>
        /// Indicates if a node is expanded.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public bool Expanded
        {
            get { return this.expanded; }
            set
            {
                // Setting the same value does nothing, so expansion logic and its side effects run
                // only on a real change.
                if (value != this.expanded)
                    this.internalExpand(value);
            }
        }

        /// <summary>
        /// Indicates if the node should be drawn in hot-track mode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraTreeNode_P_IsHotTracking")]
        [LocalizedCategory("LC_Data")]
		[JsonIgnore]
		public bool IsHotTracking
        {
            get
            {
                if ( this.owningControl != null && this.owningControl.HotTrackingNode == this )
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Indicates if the node is visible or not.
        /// </summary>
        [LocalizedDescription("LD_UltraTreeNode_P_Visible")]
        [LocalizedCategory("LC_Appearance")]
		public virtual bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
                if (value != this.visible)
                {
                    // The field is updated before the visible-node manager is consulted so it sees
                    // the new state.
                    this.visible = value;
					int topNodeVisibleIndex = -1;

                    // While the control is updating, visible indices are left alone; only the
                    // property change notice is raised.
                    if (null != this.owningControl && !this.owningControl.IsUpdating)
                    {
						VisibleNodesManager vnm = this.owningControl.VisibleNodesManager;
						bool vnmWasDirty = vnm.IsDirty;

						// Don't update all visible indices if we are on the property editor dialog. This
						// means that the instance whose property the dialog was invoked on is going to 
						// be unhooked when the property editor dialog returns.
						// 
						if ( ! this.owningControl.IsOnNodePropertyEditor )
						{
							// The top node's index is captured before the change so VerifyTopNode
							// can compare against its old position.
							if ( null != this.owningControl.TopNode )
								topNodeVisibleIndex = this.owningControl.TopNode.VisibleIndex;

							// When resolving the ScrollCount, we call UpdateVisibleNodeIndices method
							// to ensure that all visible nodes have valid indices which may be time 
							// consuming. Try to use the combination of ProcessRowsCollectionChanged
							// and VerifyTopNode when possible so the visible indices only get updated
							// for the node that was added/removed or its siblings only. TopNode may
							// get invalidated if the node was above after the change without update
							// the visible indices. In which case it will be verified the next time the
							// TopNode is accessed and UpdateVisibleNodeIndices will get called in that case.
							// 
							bool tryCompletingVnmRefreshForNode = vnmWasDirty && ! vnm.IsDirty;

							// Without forcing visible indies to be udpated, try to update the manager's neighboring
							// visible indices if its dirty. First try to set the visible index of the node itself
							// so the neighboring visible indices can be updated. Don't verify the top node yet
							// in case the visible index of this node turned out to be -1.
							//
							if ( ! tryCompletingVnmRefreshForNode )
							{
								// If the manager cannot apply the incremental change, it is marked
								// dirty so indices are rebuilt on next use.
								if ( ! vnm.ProcessVisibleStateChanged( this, value ) )
                                    vnm.IsDirty=true;
							}

							// A node being hidden or shown while active hands activation to the
							// next visible node, or the previous if none follows; null clears the
							// active node.
							if ( this.owningControl.ActiveNode == this )
							{
								// Get the next visible node.
								UltraTreeNode tmp = this.NextVisibleNode;

								// if no next visible node, try to get the previous visible node.
								if ( tmp == null ) tmp = this.PrevVisibleNode;

								// Set the ActiveNode property.
								this.owningControl.SetActiveNode( tmp );
							}


							// We also need to verify the TopNode whether the node was removed from or added into
							// the collection.
							//
							vnm.VerifyTopNode( topNodeVisibleIndex );
						}
                    }

                    this.NotifyPropChange( (Enum)PropertyIds.Visible, null );
                }
			}
		}

		/// <summary>
		/// Determines if the Visible property value has been modified from its default value
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual bool ShouldSerializeVisible()
		{
			return this.visible != true;
		}

		/// <summary>
		/// Resets the Visibe property setting to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = true;
		}

        /// <summary>
        /// Indicates if the node is currently visible on screen or not.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraTreeNode_P_IsInView")]
        [LocalizedCategory("LC_Data")]
		[JsonIgnore]
		public bool IsInView
        {
            get
            {
                if (this.owningControl == null)
                    return false;

                // A control that has not painted yet has no valid bounds, so nothing counts as in
                // view.
                if ( this.owningControl == null || ! this.owningControl.HasPainted )
                    return false;

                // Partly visible nodes count as not in view; both top and bottom must fit inside
                // the viewable area.
                if( false == this.VisibleResolved || 
                    this.Bounds.Top < this.owningControl.ViewableArea.Top || 
                    this.Bounds.Bottom > this.owningControl.ViewableArea.Bottom )
                    return false;

                return true;
            }
        }
        
        /// <summary>
		/// called during cloning
		/// </summary>
		protected internal virtual void InitializeFrom(UltraTreeNode source)
		{
			this.size = source.Size;
			this.CheckedState = source.CheckedState;

			this.Enabled = source.Enabled;
			
			this.Key = source.Key;
			this.Tag = source.Tag;
			this.DataKey = source.DataKey;

			this.Text = source.Text;
			
			// Image collections and the override are copied only when the source has them;
			// otherwise the target's are cleared so no stale settings remain.
			if ( source.HasLeftImages )
				this.LeftImages.CloneFrom( source.LeftImages );
			else
				this.leftImages = null;

			this.LeftImagesAlignment = source.LeftImagesAlignment;

			if ( source.HasRightImages )
				this.RightImages.CloneFrom( source.RightImages );
			else
				this.rightImages = null;

			this.RightImagesAlignment = source.RightImagesAlignment;

			// level is copied directly, not derived from position, so the clone reports the
			// source's level until it is reparented.
			this.level = source.Level;

			if ( source.HasOverride )
				this.Override.CloneFrom( source.Override );
			else
				this.overrideObj = null;


			this.visible = source.Visible;

            notificationBadgeText = source.notificationBadgeText;

            if (source.cellValues != null)
			{
				TreeColumnsCollection srcColumns = source.DataColumns;

				if ( null != srcColumns )
				{
					// Cell values are keyed by column key rather than column object so they can be
					// applied against another column set; null values and duplicate keys are
					// skipped.
					this.clonedCellValues = new System.Collections.Generic.Dictionary<string, object>( srcColumns.Count );
					foreach ( UltraTreeNodeColumn column in srcColumns )
					{
						object val = source.cellValues[ column ];
						if ( null != val && ! this.clonedCellValues.ContainsKey( column.Key ) )
							this.clonedCellValues.Add( column.Key, val );
					}
				}
			}

			// Child nodes are cloned recursively through the collection, so cloning a node copies
			// its whole subtree.
			if ( source.HasNodes )
				this.Nodes.CloneFrom( ((UltraTreeNode)source).Nodes );
		}

        /// <summary>
        /// Returns the next node which is Visible  
        /// </summary>        
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraTreeNode_P_NextVisibleNode")]
        [LocalizedCategory("LC_Data")]
		[JsonIgnore]
		public UltraTreeNode NextVisibleNode
		{
			get { return GetNextVisibleNode(true); }
		}

        /// <summary>
        /// Returns the parent node of this node.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraTreeNode_P_Parent")]
        [LocalizedCategory("LC_Data")]
		[JsonIgnore]
		public UltraTreeNode Parent
        {
            get { return this.parent; }
        }

		internal void SetParent( UltraTreeNode node )
		{
			if ( this.parent != node )
			{
				this.parent = node;
			}
		}

		/// <summary>
		/// Gets the parent node collection this node belongs to. This can be the Nodes collection of the UltraTree control itself.
		/// </summary>
		[LocalizedDescription( "LD_UltraTreeNode_P_ParentNodesCollection" )]
		[LocalizedCategory( "LC_Data" )]
		[Browsable( false )]
		[JsonIgnore]
		public TreeNodesCollection ParentNodesCollection
		{
			get
			{
				if ( null != this.parent )
					return this.parent.Nodes;

				if ( null != this.owningControl )
					return this.owningControl.Nodes;

				return null;
			}
		}
        /// <summary>
        /// Returns the previous node which is visible
        /// </summary>        
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraTreeNode_P_PrevVisibleNode")]
        [LocalizedCategory("LC_Data")]
		[JsonIgnore]
		public UltraTreeNode PrevVisibleNode
		{
			get { return GetPrevVisibleNode(true); }
		}

        /// <summary>
        /// Returns/sets the node's local override settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraTreeNode_P_Override")]
        [LocalizedCategory("LC_Data")]
		public Override Override
		{
			get
			{
				// Reading Override creates an empty override on demand; use HasOverride to test
				// without allocating one.
				if ( this.overrideObj == null )
				{
					this.overrideObj = new Override( this.owningControl );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
			set
			{
				// Switching overrides moves the change handler so only the current override raises
				// notifications on this node.
				if ( value != this.overrideObj )
				{
					if ( this.overrideObj != null )
						this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.overrideObj = value;

					if ( this.overrideObj != null )
						this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange( (Enum)PropertyIds.Override, null );
				}
			}
		}

        /// <summary>
        /// Indicates if the node has its own override object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraTreeNode_P_HasOverride")]
        [LocalizedCategory("LC_Data")]
		[JsonIgnore]
		public bool HasOverride
		{
			get { return this.overrideObj != null; }
		}

		/// <summary>
		/// Determines if the override object needs to be serialized
		/// </summary>
		protected bool ShouldSerializeOverride()
		{
			return this.HasOverride && this.overrideObj.ShouldSerialize();
		}

		/// <summary>
		/// Resets the override object
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOverride()
		{
			if ( this.HasOverride )
				this.overrideObj.Reset();
		}

		internal string GetFullPathName()
		{
			string path = "";

			// The path is built from the root down by prepending each ancestor. Example: root "A",
			// parent "B", this "C" with separator "\" gives "A\B\C".
			for ( UltraTreeNode node = this.parent; node != null; node = node.Parent )
			{
				if ( this.owningControl != null )
					path = node.Text + this.owningControl.PathSeparator + path;
				else
					path = node.Text + "\\" + path;
			}

			path += this.Text;

			return path;
		}

		/// <summary>
		/// Indicates the next visible node. Optionally disregards enabled status.
		/// </summary>
		/// <returns></returns>
		internal UltraTreeNode GetNextVisibleNode( bool disregardEnabledStatus )
		{
			// VisibleIndex is read before the null check on the control; a node with no control
			// returns null.
			int start = this.VisibleIndex;

            if ( null == this.owningControl ) return null;

			// Scanning starts just past this node's visible index; with disregardEnabledStatus
			// false, disabled nodes are skipped.
			int count = this.owningControl.VisibleNodesArray.Count - 1;
			UltraTreeNode tmp = this;

			// start just past this item
			for (int i = start + 1; i <= count; i++)
			{
				// get the node at this position
				tmp = (UltraTreeNode)this.owningControl.VisibleNodesArray[i];

				// see if this one is OK
				if (disregardEnabledStatus || tmp.EnabledResolved)
					return tmp;
			}

			// we didn't find one we like
			return null;
		}

		/// <summary>
		/// Indicates the previous visible node. Optionally disregards enabled status.
		/// </summary>
		/// <returns></returns>
		internal UltraTreeNode GetPrevVisibleNode( bool disregardEnabledStatus )
		{
			// Unlike the next-node lookup, this has no null check on owningControl; with start 0
			// or -1 the loop never runs and null is returned.
			int start = this.VisibleIndex;
			UltraTreeNode tmp = this;

			// start just before this item
			for (int i = start - 1; i >= 0; i--)
			{
				// get the node at this position
				tmp = (UltraTreeNode)this.owningControl.VisibleNodesArray[i];

				// see if this one is OK
				if (disregardEnabledStatus || tmp.EnabledResolved)
					return tmp;
			}

			// we didn't find one we like
			return null;
		}

        /// <summary>
        /// Returns the last visible node within this node's expanded descendants, or this node itself.
        /// </summary>
        internal UltraTreeNode LastVisibleNode
        {
            get
            {
                UltraTreeNode node;

                int count;

                node = this;
                count = 0;
				// Collapsed nodes or nodes without children return themselves; otherwise the last
				// visible child is followed down recursively.
				if ( this.nodes != null && this.nodes.Count > 0 && node.Expanded )
                {
                    for ( count = this.nodes.Count - 1; count >= 0; count-- )
                    {
						UltraTreeNode n = this.nodes.GetNodeWithoutVerification( count );

						if ( n.VisibleResolved )
                        {
							node = n;
							node = node.LastVisibleNode;
							break;
                        }
                    }
                }

                return node;
            }
        }

        /// <summary>
        /// Resolves the appearance based upon node's current state.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the ResolveAppearance method to determine the resolved appearance of the node based on its current state.
        /// </para>
        /// </remarks>
        /// <param name="appData">An <see cref="Infragistics.Win.AppearanceData">AppearanceData</see> object to be initialized based on the node's state.</param>
        /// <param name="requestedProps">An <see cref="Infragistics.Win.AppearancePropFlags">AppearancePropFlags</see> object that specifies which properties to resolve.</param>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			bool isHotTracking = this.IsHotTracking;
			bool isActive = this.IsActive;
			bool expanded = this.Expanded;
			// Selection uses ShouldDrawSelected, not Selected as the size calculation does, so
			// drawn state can differ from measured state.
			bool selected = this.ShouldDrawSelected;
			this.ResolveAppearance( ref appData, ref requestedProps, isHotTracking, isActive, selected, expanded );
		}
	}
}
