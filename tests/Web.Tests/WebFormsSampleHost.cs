using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Web.Tests
{
	/// <summary>
	/// Serves build/WebSample through stubs/WebHost on a free port of 127.0.0.1 for the tests of
	/// the sample pages, and stops it afterwards.
	/// </summary>
	public class WebFormsSampleHost : IDisposable
	{
		private readonly Process process;

		public WebFormsSampleHost()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs from the test output folder to the first parent that holds the built sample
			// site.
			while (!File.Exists(Path.Combine(root, "build", "WebSample", "default.aspx")))
				root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
			Site = Path.Combine(root, "build", "WebSample");

			// Port 0 lets the OS pick a free port. The listener is stopped at once so the web host
			// can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseUrl = "http://127.0.0.1:" + port + "/";

			string host = Path.Combine(root, "stubs", "WebHost", "bin", "Debug", "WebHost.exe");
			// Runs the host under mono, with the site folder and port as arguments. Paths are
			// quoted in case they contain spaces.
			process = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" \"" + Site + "\" " + port)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			});
			// Output and error are drained asynchronously with empty handlers, so the host never
			// blocks on a full pipe.
			process.OutputDataReceived += (s, e) => { };
			process.ErrorDataReceived += (s, e) => { };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();

			// Polls the port every 100 ms. It gives up after about 30 s (i > 300) or as soon as
			// the host process exits.
			for (int i = 0; ; i++)
			{
				try
				{
					using (TcpClient client = new TcpClient("127.0.0.1", port))
						break;
				}
				catch (SocketException)
				{
					if (i > 300 || process.HasExited)
						throw new InvalidOperationException("The web host did not start.");
					Thread.Sleep(100);
				}
			}
		}

		public string Site { get; private set; }

		public string BaseUrl { get; private set; }

		public class Answer
		{
			public HttpStatusCode Status;
			public WebHeaderCollection Headers;
			public byte[] Body;

			public string Text
			{
				// Assumes the body is UTF-8.
				get { return Encoding.UTF8.GetString(Body); }
			}
		}

		public Answer Get(string path)
		{
			return Send((HttpWebRequest)WebRequest.Create(BaseUrl + path), null, null);
		}

		public Answer PostForm(string path, IDictionary<string, string> fields)
		{
			StringBuilder body = new StringBuilder();
			// Keys and values are percent-escaped and joined with '&'. The escaped text is pure
			// ASCII, so ASCII encoding loses nothing.
			foreach (KeyValuePair<string, string> field in fields)
				body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value));
			return Send((HttpWebRequest)WebRequest.Create(BaseUrl + path), "application/x-www-form-urlencoded", Encoding.ASCII.GetBytes(body.ToString()));
		}

		/// <summary>Posts the fields and one file as multipart/form-data.</summary>
		public Answer PostMultipart(string path, IDictionary<string, string> fields, string fileField, string fileName, byte[] file)
		{
			// A random boundary is very unlikely to occur by chance in a field value or in the
			// file bytes.
			string boundary = "----t" + Guid.NewGuid().ToString("N");
			MemoryStream body = new MemoryStream();
			Action<string> write = s => { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
			foreach (KeyValuePair<string, string> field in fields)
				write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
			write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
			// The file bytes are written raw, not through the UTF-8 helper, so binary content
			// arrives unchanged. The leading CRLF of the closing boundary ends the file part.
			body.Write(file, 0, file.Length);
			write("\r\n--" + boundary + "--\r\n");
			return Send((HttpWebRequest)WebRequest.Create(BaseUrl + path), "multipart/form-data; boundary=" + boundary, body.ToArray());
		}

		private static Answer Send(HttpWebRequest request, string contentType, byte[] body)
		{
			request.Timeout = 120000;
			if (body != null)
			{
				request.Method = "POST";
				request.ContentType = contentType;
				using (Stream s = request.GetRequestStream())
					s.Write(body, 0, body.Length);
			}
			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e) when (e.Response != null)
			{
				response = (HttpWebResponse)e.Response;
			}
			using (response)
			using (Stream s = response.GetResponseStream())
			{
				// The body is copied out before the response is disposed.
				MemoryStream copy = new MemoryStream();
				s.CopyTo(copy);
				return new Answer { Status = response.StatusCode, Headers = response.Headers, Body = copy.ToArray() };
			}
		}

		public void Dispose()
		{
			if (!process.HasExited)
				process.Kill();
			// Waits at most 10 s for the host to exit.
			process.WaitForExit(10000);
			process.Dispose();
		}
	}

	/// <summary>
	/// One host instance is shared by every test class in the "WebSample host" collection and
	/// disposed after all of them.
	/// </summary>
	[CollectionDefinition("WebSample host")]
	public class WebFormsSampleHostCollection : ICollectionFixture<WebFormsSampleHost>
	{
	}
}
