using System;
using System.DirectoryServices;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// A virtual directory of the web server: its virtual <see cref="Name"/> ("/" for the root,
	/// "/images" ...) and the physical directory it maps to (<see cref="VirtualDirectoryInfo"/>).
	/// </summary>
	public class PathData
	{
		private string _LocalPath;
		private string _Name;

		/// <summary>A directory named by its physical path and its virtual name.</summary>
		public PathData(string localPath, string name)
		{
			this._LocalPath = localPath;
			this._Name = name;
		}

		/// <summary>
		/// A directory read from the server's metabase: the root is "/", any other entry is "/"
		/// and its name; the physical path is its Path property.
		/// </summary>
		public PathData(DirectoryEntry entry)
		{
			this._Name = entry.SchemaClassName == "IIsWebVirtualDir" && entry.Name != "root" ? "/" + entry.Name : "/";
			object path = entry.Properties["Path"].Value;
			this._LocalPath = path == null ? string.Empty : path.ToString();
		}

		/// <summary>The physical directory.</summary>
		public string LocalPath
		{
			get { return this._LocalPath; }
		}

		/// <summary>The virtual name, starting with "/".</summary>
		public string Name
		{
			get { return this._Name; }
		}
	}

	/// <summary>
	/// Converts a virtual path of the web server to its physical path for the designer
	/// (<see cref="VirtualDirectoryInfo"/> does the work).
	/// </summary>
	internal class VirtualPathConversion
	{
		/// <summary>
		/// The physical path of <paramref name="path"/>; a path that is already physical (it
		/// holds no '/') is returned as it is.
		/// </summary>
		internal string ConvertVirtualToPhysicalPath(string path, IServiceProvider provider)
		{
			if (path == null || path.Length == 0 || path.IndexOf('/') < 0)
				return path;
			if (path[0] == '~')
				path = path.Substring(1);
			return VirtualDirectoryInfo.ConvertVirtualToPhysicalPath(path);
		}
	}
}
