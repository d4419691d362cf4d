/*
 * Shows docking indicators as layered windows with per-pixel alpha when the operating system
 * supports them. When the definition supports transparency, the window is created with an extra
 * extended style. UpdateTransparency then renders the form into a 24-bit bitmap, draws the
 * definition's alpha map into a 32-bit bitmap, merges the two and pushes the result to the screen
 * with UpdateLayeredWindow. The window also reports itself as transparent to hit testing and
 * replaces the minimum tracking size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Infragistics.Win;
using System.Security;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Form that is used to show docking indicators.
	/// </summary>
	internal class DockingIndicatorForm : DockingIndicatorFormUntrusted
	{
		private const int WM_GETMINMAXINFO = 0x0024;
		private const int WM_NCHITTEST = 0x0084;
		private const int HTTRANSPARENT = -1;

		internal DockingIndicatorForm(DockingIndicatorManager manager,
			DockingIndicatorPosition position,
			DockingIndicatorFormUntrusted centerIndicatorForm)
			: base(manager, position, centerIndicatorForm)
		{
		}

		/// <summary>
		/// Once the handle exists and the base has applied the indicator region, the merged image
		/// is pushed to the layered window.
		/// </summary>
		protected override void CreateHandle()
		{
			base.CreateHandle();

			if (this.IndicatorDefinition.SupportsTransparency)
				this.UpdateTransparency();
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				// The style is added only under the same conditions that UpdateTransparency
				// checks. The null check covers a definition that has not been assigned yet.
				if (this.IndicatorDefinition != null &&
					this.IndicatorDefinition.SupportsTransparency &&
					LayeredWindowsSupported)
				{
					cp.ExStyle |= 0x00080000;
				}

				return cp;
			}
		}

		protected override void UpdateTransparency()
		{
			// Make sure this call is being performed on hosting OS supporting layered windows.
			if (LayeredWindowsSupported == false)
				return;

			IntPtr screenDC = IntPtr.Zero;
			IntPtr memoryDC = IntPtr.Zero;
			IntPtr hBitmap = IntPtr.Zero;
			IntPtr hOldBitmap = IntPtr.Zero;
			Bitmap formImage = null;

			Point location = this.Location;
			Size size = this.Size;

			try
			{
				// The 24-bit copy supplies the colors and the 32-bit copy supplies only per-pixel
				// alpha; both are disposed once they are merged into formImage.
				using (Bitmap imageRgb = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb))
				using (Bitmap imageArgb = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
				{
					Utilities.DrawControlToBitmap(this, imageRgb, new Rectangle(Point.Empty, imageRgb.Size));

					using (Graphics gr = Graphics.FromImage(imageArgb))
						this.IndicatorDefinition.DrawAlphaMap(this, gr);

					formImage = CombineImageWithAlphaMap(imageRgb, imageArgb);
				}

				// Update the parameters
				NativeWindowMethods.SIZE Size = NativeWindowMethods.SIZE.FromSize(size);
				NativeWindowMethods.POINT SrcLocation = new NativeWindowMethods.POINT(0, 0);
				NativeWindowMethods.POINT DstLocation = NativeWindowMethods.POINT.FromPoint(location);
				IntPtr Handle = this.Handle;
				NativeWindowMethods.BLENDFUNCTION blend = new NativeWindowMethods.BLENDFUNCTION();
				blend.BlendOp = 0;
				blend.BlendFlags = 0;
				// A constant alpha of 255 adds no extra fade, so only the per-pixel alpha in
				// formImage applies.
				blend.SourceConstantAlpha = 255;
				blend.AlphaFormat = 1;

				// update window with image
				screenDC = NativeWindowMethods.GetDC(IntPtr.Zero);
				hBitmap = formImage.GetHbitmap(Color.Black);
				memoryDC = NativeWindowMethods.CreateCompatibleDC(screenDC);
				hOldBitmap = NativeWindowMethods.SelectObject(memoryDC, hBitmap);
				NativeWindowMethods.UpdateLayeredWindow(Handle, screenDC, ref
					DstLocation, ref Size, memoryDC, ref SrcLocation, 0, ref blend, 2);
			}
			finally
			{
				// Cleanup reverses the setup. The original bitmap is selected back into the memory
				// DC before the DC is deleted, so hBitmap is no longer selected when it is
				// deleted. Each handle is released only if it was obtained.
				if (memoryDC != IntPtr.Zero)
				{
					NativeWindowMethods.SelectObject(memoryDC, hOldBitmap);
					NativeWindowMethods.DeleteDC(memoryDC);
				}

				if (hBitmap != IntPtr.Zero)
					NativeWindowMethods.DeleteObject(hBitmap);

				if (screenDC != IntPtr.Zero)
					NativeWindowMethods.ReleaseDC(IntPtr.Zero, screenDC);

				if (formImage != null)
					formImage.Dispose();
			}
		}

		/// <summary>
		/// Returning true stops the base constructor from fixing MinimumSize at the initial
		/// indicator size.
		/// </summary>
		internal override bool IsFullyTrusted
		{
			get
			{
				return true;
			}
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				// The base fills MINMAXINFO first; only the minimum tracking size is then replaced
				// with 16 by 16 and written back to the message buffer.
				case WM_GETMINMAXINFO:
					base.WndProc(ref m);
					NativeWindowMethods.MINMAXINFO info =
						(NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.MINMAXINFO));

					Size minSize = new Size(16, 16);
					info.ptMinTrackSize = new NativeWindowMethods.POINT(minSize.Width, minSize.Height);
					Marshal.StructureToPtr(info, m.LParam, true);

					m.Result = IntPtr.Zero;
					break;
				case WM_NCHITTEST:
					// Every non-client hit test reports transparent, so the mouse passes through
					// the indicator to the windows beneath it.
					m.Result = (IntPtr)HTTRANSPARENT;
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

		/// <summary>
		/// Mixed two images using alpha map
		/// </summary>
		/// <param name="image">Image</param>
		/// <param name="alphaMap">Image containing alpha map</param>
		/// <returns></returns>
		private static Bitmap CombineImageWithAlphaMap(Bitmap image, Bitmap alphaMap)
		{
			Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			try
			{
				BitmapData sourceData = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				BitmapData alphaMapData = alphaMap.LockBits(new Rectangle(Point.Empty, alphaMap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

				byte[] sourcePixels = new byte[sourceData.Height * sourceData.Stride];
				byte[] alphaMapPixels = new byte[alphaMapData.Height * alphaMapData.Stride];

				Marshal.Copy(sourceData.Scan0, sourcePixels, 0, sourcePixels.Length);
				Marshal.Copy(alphaMapData.Scan0, alphaMapPixels, 0, alphaMapPixels.Length);
				image.UnlockBits(sourceData);
				alphaMap.UnlockBits(alphaMapData);

				for (int y = 0; y < sourceData.Height; y++)
				{
					// Row starts use each bitmap's own stride, because 24-bit rows may carry
					// padding while 32-bit rows are exactly four bytes per pixel.
					int sourceIndexY = y * sourceData.Stride;
					int destinationIndexY = y * alphaMapData.Stride;
					int sourceIndexX = 0;
					int destinationIndexX = 0;

					// Each pass copies one pixel's three color bytes from the 24-bit row into the
					// 32-bit row and leaves the fourth byte, the alpha-map alpha, untouched. For
					// the third pixel, source offsets 6 to 8 fill destination offsets 8 to 10, and
					// byte 11 keeps its alpha.
					while (sourceIndexX < alphaMapData.Stride)
					{
						Buffer.BlockCopy(sourcePixels, sourceIndexY + destinationIndexX, alphaMapPixels, destinationIndexY + sourceIndexX, 3);
						sourceIndexX += 4;
						destinationIndexX += 3;
					}
				}

				// The merged buffer already has the 32-bit ARGB layout, so it is copied into the
				// result in one block.
				BitmapData destinationData = result.LockBits(new Rectangle(Point.Empty, alphaMap.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				Marshal.Copy(alphaMapPixels, 0, destinationData.Scan0, alphaMapPixels.Length);

				// The two source bitmaps were unlocked after their pixels were copied.
				result.UnlockBits(destinationData);
			}
			catch (System.Security.SecurityException)
			{
				// just copy image
				for (int x = 0; x < image.Width; x++)
				{
					for (int y = 0; y < image.Height; y++)
					{
						// This fallback does not read raw memory: it takes alpha from the
						// alpha-map pixel and color from the source pixel, one pixel at a time.
						Color alphaPixel = alphaMap.GetPixel(x, y);
						Color sourcePixel = image.GetPixel(x, y);
						result.SetPixel(x, y, Color.FromArgb(alphaPixel.A, sourcePixel));
					}
				}
			}

			return result;
		}

		internal static bool LayeredWindowsSupported
		{
			get
			{
				return OSFeature.Feature.IsPresent(OSFeature.LayeredWindows);
			}
		}
	}
}
