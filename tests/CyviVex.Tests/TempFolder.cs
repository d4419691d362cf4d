using System;
using System.IO;

namespace CyviVex.Tests
{
	// A folder under the system temp folder, removed with all it holds when disposed.
	internal sealed class TempFolder : IDisposable
	{
		public TempFolder()
		{
			// A GUID name gives each test its own folder, even when tests run in parallel.
			this.Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cyvivex-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(this.Path);
		}

		public string Path { get; private set; }

		public string File(string relativePath, string content = "x")
		{
			string path = System.IO.Path.Combine(this.Path, relativePath);
			// Parent folders are created, so paths like "a/b/c.txt" need no setup.
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			System.IO.File.WriteAllText(path, content);
			return path;
		}

		public string Folder(string relativePath)
		{
			return Directory.CreateDirectory(System.IO.Path.Combine(this.Path, relativePath)).FullName;
		}

		public void Dispose()
		{
			if (Directory.Exists(this.Path))
			{
				foreach (string file in Directory.GetFiles(this.Path, "*", SearchOption.AllDirectories))
				{
					// Read-only files would make Directory.Delete fail on Windows, so their
					// attributes are cleared first.
					System.IO.File.SetAttributes(file, FileAttributes.Normal);
				}

				Directory.Delete(this.Path, true);
			}
		}
	}
}
