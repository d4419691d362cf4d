using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An object that gives the image list the images of its appearances are taken from.
	/// </summary>
	public interface IImageListProvider
	{
		/// <summary>The image list, or null.</summary>
		ImageList ImageList { get; }
	}
}
