using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#pragma warning disable 1591

namespace Infragistics.Win
{
	/// <summary>
	/// An instance of this class is used to specify the default text and other style properties for user interface elements.
	/// </summary>
	/// <remarks>
	/// <p class="body">Refer to syntax samples below for language specific syntax for setting this property in code.</p>
	/// </remarks>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable()]
	public class DragDropIndicatorSettings : Infragistics.Shared.SubObjectBase, ISerializable
	{
		#region Member Variables

		private Image imageBottom;
		private Image imageLeft;
		private Image imageRight;
		private Image imageTop;
		private Color brushColor = DragDropIndicatorSettings.DEFAULT_COLOR;
		private bool shouldColorizeImage = false;
		private Image colorizedDownArrowImage = null;

		private Dictionary<DragDropIndicatorManager.DropIndicatorSide, Image> dropIndicatorImageCache = new Dictionary<DragDropIndicatorManager.DropIndicatorSide,Image>();

		/// <summary>
		/// The default color used when no color is specified.
		/// </summary>
		public static readonly Color DEFAULT_COLOR = Color.Empty;

		#endregion //Member Variables

		#region Constructors / Destructors
		/// <summary>
		/// Constructs a new <see cref="DragDropIndicatorSettings"/> instance.
		/// </summary>
		public DragDropIndicatorSettings()
		{
		}

		/// <summary>
		/// Constructs a new DragDropIndicatorSettings instance.
		/// </summary>
		/// <param name="bottomImage">Insert arrow pointing upward displayed when an item is being dragged below a potential drop target.</param>
		/// <param name="leftImage">Insert arrow pointing right displayed when an item is being dragged before a potential drop target.</param>
		/// <param name="rightImage">Insert arrow pointing left displayed when an item is being dragged after a potential drop target.</param>
		/// <param name="topImage">Insert arrow pointing downward displayed when an item is being dragged above a potential drop target.</param>
		/// <param name="brushColor">Optional button highlight color displayed when an item is being dropped into the control.</param>
		public DragDropIndicatorSettings(Image bottomImage, Image leftImage, Image rightImage, Image topImage, Color brushColor)
		{
			this.imageBottom = bottomImage;
			this.imageLeft = leftImage;
			this.imageRight = rightImage;
			this.imageTop = topImage;
			this.brushColor = brushColor;

			// Every constructor leaves the cache empty, so the first Resolved access builds from
			// these images.
			this.ClearCachedImages();
		}

		/// <summary>
		/// Constructs a new DragDropIndicatorSettings instance.
		/// </summary>
		/// <param name="bottomImage">Insert arrow pointing upward displayed when an item is being dragged below a potential drop target.</param>
		/// <param name="leftImage">Insert arrow pointing right displayed when an item is being dragged before a potential drop target.</param>
		/// <param name="rightImage">Insert arrow pointing left displayed when an item is being dragged after a potential drop target.</param>
		/// <param name="topImage">Insert arrow pointing downward displayed when an item is being dragged above a potential drop target.</param>
		/// <param name="brushColor">Optional button highlight color displayed when an item is being dropped into the control.</param>
		/// <param name="shouldColorize">Specifies whether or not the image should be colorized with the specified brush color.</param>
		public DragDropIndicatorSettings(Image bottomImage, Image leftImage, Image rightImage, Image topImage, Color brushColor, bool shouldColorize)
		{
			this.imageBottom = bottomImage;
			this.imageLeft = leftImage;
			this.imageRight = rightImage;
			this.imageTop = topImage;
			this.brushColor = brushColor;
			this.shouldColorizeImage = shouldColorize;

			this.ClearCachedImages();
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DragDropIndicatorSettings(SerializationInfo info, StreamingContext context) 
		{
			// Reset first so that names absent from the stream keep their defaults.
			// ShouldColorizeImage is never written by GetObjectData and stays false after
			// deserialization.
			this.Reset();

			// Unknown entry names are skipped, so extra entries in the stream do not fail the
			// load.
			for (SerializationInfoEnumerator e = info.GetEnumerator(); e.MoveNext(); )
			{
				SerializationEntry entry = e.Current;

				switch (entry.Name)
				{
					case "ImageBottom":
						this.imageBottom = (Image)Utils.DeserializeProperty(entry, typeof(Image), this.imageBottom);
						break;
					case "ImageLeft":
						this.imageLeft = (Image)Utils.DeserializeProperty(entry, typeof(Image), this.imageLeft);
						break;
					case "ImageRight":
						this.imageRight = (Image)Utils.DeserializeProperty(entry, typeof(Image), this.imageRight);
						break;
					case "ImageTop":
						this.imageTop = (Image)Utils.DeserializeProperty(entry, typeof(Image), this.imageTop);
						break;
					case "BrushColor":
						this.brushColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.brushColor);
						break;
				}
			}
		}
		#endregion //Constructors / Destructors

		#region Public Properties

		#region ImageLeft
		/// <summary>
		/// Gets or sets the insert arrow pointing right displayed when an item is being dragged before a potential drop target.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_ImageLeft")]
		public Image ImageLeft
		{
			get { return this.imageLeft; }
			set
			{
				// Reference comparison: assigning the same image instance again neither clears the
				// cache nor raises a change notification.
				if (this.imageLeft != value)
				{
					this.imageLeft = value;
					this.ClearCachedImages();
					this.NotifyPropChange(DragDropIndicatorSettingsPropIds.ImageLeft);
				}
			}
		} 
		#endregion

		#region ImageRight
		/// <summary>
		/// Gets or sets the insert arrow pointing left displayed when an item is being dragged after a potential drop target.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_ImageRight")]
		public Image ImageRight
		{
			get { return this.imageRight; }
			set
			{
				if (this.imageRight != value)
				{
					this.imageRight = value;
					this.ClearCachedImages();
					this.NotifyPropChange(DragDropIndicatorSettingsPropIds.ImageRight);
				}
			}
		} 
		#endregion

		#region ImageTop
		/// <summary>
		/// Gets or sets the insert arrow pointing downward displayed when an item is being dragged above a potential drop target.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_ImageTop")]
		public Image ImageTop
		{
			get { return this.imageTop; }
			set
			{
				if (this.imageTop != value)
				{
					this.imageTop = value;
					this.ClearCachedImages();
					this.NotifyPropChange(DragDropIndicatorSettingsPropIds.ImageTop);
				}
			}
		} 
		#endregion

		#region ImageBottom
		/// <summary>
		/// Gets or sets the insert arrow pointing upward displayed when an item is being dragged below a potential drop target.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_ImageBottom")]
		public Image ImageBottom
		{
			get { return this.imageBottom; }
			set
			{
				if (this.imageBottom != value)
				{
					this.imageBottom = value;
					this.ClearCachedImages();
					this.NotifyPropChange(DragDropIndicatorSettingsPropIds.ImageBottom);
				}
			}
		} 
		#endregion

		#region Color
		/// <summary>
		/// Gets or sets the optional button highlight color displayed when an item is being dropped into the control.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_BrushColor")]
		public Color Color
		{
			get { return this.brushColor; }
			set
			{
				// Unlike the image setters there is no equality check, so assigning the same
				// colour still disposes the cache and notifies.
				this.brushColor = value;
				this.ClearCachedImages();
				this.NotifyPropChange(DragDropIndicatorSettingsPropIds.Color);
			}
		} 
		#endregion

		#region ImageLeftResolved

		/// <summary>
		/// Resolved image of left arrow image
		/// </summary>
		internal Image ImageLeftResolved
		{
			get
			{
				// A missing key and a cached null are both treated as unresolved, so a side that
				// resolves to null is recomputed on every access.
				if (!this.dropIndicatorImageCache.ContainsKey(DragDropIndicatorManager.DropIndicatorSide.Left) || this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Left] == null)
				{
					this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Left] = this.ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide.Left);
				}
				return this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Left];
			}
		}
		#endregion //ImageLeftResolved

		#region ImageRightResolved

		/// <summary>
		/// Resolved image of right arrow image
		/// </summary>
		internal Image ImageRightResolved
		{
			get
			{
				if (!this.dropIndicatorImageCache.ContainsKey(DragDropIndicatorManager.DropIndicatorSide.Right) || this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Right] == null)
				{
					this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Right] = this.ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide.Right);
				}
				return this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Right];
			}
		}
		#endregion //ImageRightResolved

		#region ImageTopResolved

		/// <summary>
		/// Resolved image of top arrow image
		/// </summary>
		internal Image ImageTopResolved
		{
			get
			{
				if (!this.dropIndicatorImageCache.ContainsKey(DragDropIndicatorManager.DropIndicatorSide.Top) || this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Top] == null)
				{
					this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Top] = this.ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide.Top);
				}
				return this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Top];
			}
		}
		#endregion //ImageTopResolved

		#region ImageBottomResolved

		/// <summary>
		/// Resolved image of bottom arrow image
		/// </summary>
		internal Image ImageBottomResolved
		{
			get
			{
				if (!this.dropIndicatorImageCache.ContainsKey(DragDropIndicatorManager.DropIndicatorSide.Bottom) || this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Bottom] == null)
				{
					this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Bottom] = this.ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide.Bottom);
				}
				return this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Bottom];
			}
		}
		#endregion //ImageBottomResolved

		#region IsAnyDropIndicatorImageSet
		/// <summary>
		/// Indicates whether any of the four arrow images have been set.
		/// If this returns false the control will use its built in arrows.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool IsAnyDropIndicatorImageSet
		{
			get 
			{
				// Based on the raw images, not the resolved ones, so colorizing alone does not
				// count as an image being set.
				return this.ShouldSerializeImageBottom()
					|| this.ShouldSerializeImageLeft()
					|| this.ShouldSerializeImageRight()
					|| this.ShouldSerializeImageTop();
			}
		}
		#endregion // IsAnyDropIndicatorImageSet

		#region ShouldColorizeImage
		/// <summary>
		/// Gets or sets a value that indicates whether the default image is colorized.
		/// </summary>
		/// <remarks>
		/// <para class="body"><b>ShouldColorizeImage</b> is relevant only when no arrow image is specified in the <see cref="DragDropIndicatorSettings"/>. When set to <b>true,</b> this property applies the <see cref="DragDropIndicatorSettings.Color"/> to the default images that are internally assigned to all four drag and drop indicators.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldColorizeImage
		{
			get
			{
				return this.shouldColorizeImage;
			}
			set
			{
				// Changes only the cache and raises no property change notification, and it is
				// left out of ShouldSerialize and GetObjectData.
				if (shouldColorizeImage != value)
				{
					this.shouldColorizeImage = value;
					this.ClearCachedImages();
				}
			}
		}
		#endregion //ShouldColorizeImage

		private Image ColorizedDownArrowImage
		{
			get
			{
				if (null == this.colorizedDownArrowImage)
				{
					// Colorizes imageTop only; when imageTop is null this stays null and the
					// getter retries on every access, and all four resolved sides come back null.
					this.colorizedDownArrowImage = DragDropIndicatorSettings.ColorizeImage(this.imageTop, this.brushColor);
				}
				return this.colorizedDownArrowImage;
			}
		}

		private bool IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide side)
		{
			switch (side)
			{
				case DragDropIndicatorManager.DropIndicatorSide.Bottom:
					return this.imageBottom != null;
				case DragDropIndicatorManager.DropIndicatorSide.Left:
					return this.imageLeft != null;
				case DragDropIndicatorManager.DropIndicatorSide.Right:
					return this.imageRight != null;
				case DragDropIndicatorManager.DropIndicatorSide.Top:
					return this.imageTop != null;
			}

			return false;
		}

		/// <summary>
		/// Resolves one side's arrow. Colorizing wins over every explicit image, then the side's
		/// own image, then the opposite side flipped, then the two perpendicular sides rotated;
		/// returns null when all four images are null. Each result is a fresh clone, so the cache
		/// owns it and may dispose it.
		/// </summary>
		private Image ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide side)
		{
			switch (side)
			{
				case DragDropIndicatorManager.DropIndicatorSide.Bottom:
					// With colorizing on, every side is derived from the recoloured top image, so
					// the bottom, left and right images are ignored even when set.
					if (this.shouldColorizeImage)
						return DragDropIndicatorSettings.RotateImage(this.ColorizedDownArrowImage, RotateFlipType.Rotate180FlipX);
					else if (this.imageBottom != null)
						return DragDropIndicatorSettings.RotateImage(this.imageBottom, RotateFlipType.RotateNoneFlipNone);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Top))
						return DragDropIndicatorSettings.RotateImage(this.imageTop, RotateFlipType.Rotate180FlipX);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Right))
						return DragDropIndicatorSettings.RotateImage(this.imageRight, RotateFlipType.Rotate90FlipNone);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Left))
						return DragDropIndicatorSettings.RotateImage(this.imageLeft, RotateFlipType.Rotate270FlipX);
					// Reached only when no image is set; falls through to return null.
					break;
				case DragDropIndicatorManager.DropIndicatorSide.Left:
					if (this.shouldColorizeImage)
						return DragDropIndicatorSettings.RotateImage(this.ColorizedDownArrowImage, RotateFlipType.Rotate90FlipX);
					else if (this.imageLeft != null)
						return DragDropIndicatorSettings.RotateImage(this.imageLeft, RotateFlipType.RotateNoneFlipNone);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Right))
						return DragDropIndicatorSettings.RotateImage(this.imageRight, RotateFlipType.Rotate180FlipY);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Top))
						return DragDropIndicatorSettings.RotateImage(this.imageTop, RotateFlipType.Rotate90FlipX);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Bottom))
						return DragDropIndicatorSettings.RotateImage(this.imageBottom, RotateFlipType.Rotate90FlipNone);
					break;
				case DragDropIndicatorManager.DropIndicatorSide.Right:
					if (this.shouldColorizeImage)
						return DragDropIndicatorSettings.RotateImage(this.ColorizedDownArrowImage, RotateFlipType.Rotate270FlipX);
					else if (this.imageRight != null)
						return DragDropIndicatorSettings.RotateImage(this.imageRight, RotateFlipType.RotateNoneFlipNone);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Left))
						return DragDropIndicatorSettings.RotateImage(this.imageLeft, RotateFlipType.Rotate180FlipY);
					else if(this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Bottom))
						return DragDropIndicatorSettings.RotateImage(this.imageBottom, RotateFlipType.Rotate90FlipX);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Top))
						return DragDropIndicatorSettings.RotateImage(this.imageTop, RotateFlipType.Rotate270FlipX);
					break;
				case DragDropIndicatorManager.DropIndicatorSide.Top:
					if (this.shouldColorizeImage)
						return DragDropIndicatorSettings.RotateImage(this.ColorizedDownArrowImage, RotateFlipType.RotateNoneFlipNone);
					else if (this.imageTop != null)
						return DragDropIndicatorSettings.RotateImage(this.imageTop, RotateFlipType.RotateNoneFlipNone);
					else if(this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Bottom))
						return DragDropIndicatorSettings.RotateImage(this.imageBottom, RotateFlipType.Rotate180FlipX);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Left)) 
						return DragDropIndicatorSettings.RotateImage(this.imageLeft, RotateFlipType.Rotate90FlipNone);
					else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Right))
						return DragDropIndicatorSettings.RotateImage(this.imageRight, RotateFlipType.Rotate270FlipX);
					break;
			}

			return null;
		}

		private static Image RotateImage(Image originalImage, RotateFlipType rotateType)
		{
			if (originalImage == null)
				return null;

			// Clones before RotateFlip because RotateFlip changes the image in place; rotating the
			// stored image would alter the user's property value and compound on every resolve.
			Image returnImage = (Image)originalImage.Clone();
			returnImage.RotateFlip(rotateType);
			return returnImage;
		}

		private static Image ColorizeImage(Image originalImage, Color color)
		{
			if (originalImage == null)
				return null;

			// copy and transform image
			Bitmap bitmapImage = new Bitmap(originalImage);
			using (Graphics grphcs = Graphics.FromImage(bitmapImage))
			{
				using (ImageAttributes mapAttributes = new ImageAttributes())
				{
					// Create a color-map that maps the color of the image's center pixel to the requested color
					ColorMap[] colorMap = new ColorMap[]{new ColorMap()};
					// The center pixel is taken as the arrow's colour; every pixel of exactly that
					// colour is remapped. For a 16x16 image this samples pixel (8, 8). An image
					// whose center is background recolours the background instead.
					colorMap[0].OldColor = bitmapImage.GetPixel(bitmapImage.Width / 2, bitmapImage.Height / 2);
					colorMap[0].NewColor = color;
					mapAttributes.SetRemapTable(colorMap);

					// Draw the image with the color-map remaps in effect...
					Rectangle rect = new Rectangle(0, 0, originalImage.Width, originalImage.Height);
					grphcs.DrawImage(originalImage, rect, 0, 0, originalImage.Width, originalImage.Height, GraphicsUnit.Pixel, mapAttributes);
				}
			}

			// The caller owns the returned bitmap; it is disposed through ClearCachedImages.
			return bitmapImage;
		}
		#endregion //Public Properties

		#region ShouldSerialize

		/// <summary>
		/// Determines if the object should be serialized.
		/// </summary>
		/// <returns>True if any of our arrow images are set or if the color differs from its default.</returns>
		public bool ShouldSerialize()
		{
			// Colour is compared with Color.Empty; a named colour and an ARGB colour with the same
			// value are not Equal, so either counts as non-default.
			return this.IsAnyDropIndicatorImageSet || !this.Color.Equals(DragDropIndicatorSettings.DEFAULT_COLOR);
		}
		#endregion //ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets all properties back to their default values. 
		/// </summary>
		public void Reset()
		{
			// Goes through the property setters, so each non-null image raises its own change
			// notification and clears the cache.
			this.ImageRight = this.ImageLeft = this.ImageBottom = this.ImageTop = null;
			this.Color = DEFAULT_COLOR;
		}

		/// <summary>
		/// Determines if the image should be serialized.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		/// <returns>True if the image should be serialized by the designer.</returns>
		public bool ShouldSerializeImageBottom()
		{
			return this.imageBottom != null;
		}

		/// <summary>
		/// Resets the Image to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageBottom()
		{
			this.ImageBottom = null;
		}

		/// <summary>
		/// Determines if the image should be serialized.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		/// <returns>True if the image should be serialized by the designer.</returns>
		public bool ShouldSerializeImageLeft()
		{
			return this.imageLeft != null;
		}

		/// <summary>
		/// Resets the Image to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageLeft()
		{
			this.ImageLeft = null;
		}

		/// <summary>
		/// Determines if the image should be serialized.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		/// <returns>True if the image should be serialized by the designer.</returns>
		public bool ShouldSerializeImageRight()
		{
			return this.imageRight != null;
		}

		/// <summary>
		/// Resets the Image to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageRight()
		{
			this.ImageRight = null;
		}

		/// <summary>
		/// Determines if the image should be serialized.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		/// <returns>True if the image should be serialized by the designer.</returns>
		public bool ShouldSerializeImageTop()
		{
			return this.imageTop != null;
		}

		/// <summary>
		/// Resets the Image to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTop()
		{
			this.ImageTop = null;
		}

		/// <summary>
		/// Determines if the brush's color should be serialized.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		/// <returns>True if the brush color should be serialized by the designer.</returns>
		public bool ShouldSerializeColor()
		{
			return !this.Color.Equals(DEFAULT_COLOR);
		}

		/// <summary>
		/// Resets the <see cref="Color"/> to its default value. For the default setting, refer to the syntax section.
		/// </summary>
		/// <remarks>
		/// <para class="body">Not intended to be used directly.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColor()
		{
			this.Color = DEFAULT_COLOR;
		}
		#endregion //Reset

		#region ClearCachedImages
		/// <summary>
		/// Disposes every cached resolved image and the colorized base image. Any caller still
		/// holding an image from a Resolved property must not use it after a setting changes.
		/// </summary>
		private void ClearCachedImages()
		{
			// Walks every enum value rather than the dictionary's keys, because removing entries
			// while enumerating the dictionary itself would throw.
			foreach (DragDropIndicatorManager.DropIndicatorSide side in Enum.GetValues(typeof(DragDropIndicatorManager.DropIndicatorSide)))
			{
				if (this.dropIndicatorImageCache.ContainsKey(side))
				{
					Image cachedImage = this.dropIndicatorImageCache[side];

					this.dropIndicatorImageCache.Remove(side);
					if (cachedImage != null)
					{
						cachedImage.Dispose();
					}
				}
			}
			if (null != this.colorizedDownArrowImage)
			{
				this.colorizedDownArrowImage.Dispose();
				this.colorizedDownArrowImage = null;
			}
		} 
		#endregion //ClearCachedImages

		#region Clone
		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		public DragDropIndicatorSettings Clone()
		{
			// Images are cloned so that disposing or changing one instance's images leaves the
			// copy unaffected. The cache is not copied; the copy resolves its own images.
			return new DragDropIndicatorSettings(null == this.imageBottom ? null : (Image)this.imageBottom.Clone(),
				null == this.imageLeft ? null : (Image)this.imageLeft.Clone(),
				null == this.imageRight ? null : (Image)this.imageRight.Clone(),
				null == this.imageTop ? null : (Image)this.imageTop.Clone(),
				this.brushColor)
			{
				ShouldColorizeImage = this.shouldColorizeImage
			};
		} 
		#endregion //Clone

		#region Dispose
		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public override void Dispose()
		{
			// Frees the derived images this instance created. The user-supplied images are not
			// disposed, since they may be shared.
			this.ClearCachedImages();

			base.Dispose();
		} 
		#endregion //Dispose

		#region ISerializable Members

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only non-default values are written. The constructor's Reset supplies defaults for
			// omitted names, so a round trip keeps the values.
			if (this.ShouldSerializeImageBottom())
				Utils.SerializeProperty(info, "ImageBottom", this.imageBottom);

			if (this.ShouldSerializeImageLeft())
				Utils.SerializeProperty(info, "ImageLeft", this.imageLeft);

			if (this.ShouldSerializeImageRight())
				Utils.SerializeProperty(info, "ImageRight", this.imageRight);

			if (this.ShouldSerializeImageTop())
				Utils.SerializeProperty(info, "ImageTop", this.imageTop);

			if (this.ShouldSerializeColor())
				Utils.SerializeProperty(info, "BrushColor", this.brushColor);
		}
		#endregion //ISerializable Members
	}
}

#pragma warning restore 1591
