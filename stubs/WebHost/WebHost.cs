// Stand-in for the web server (IIS, or Mono's xsp4, which crashes at start on this Mono): a
// short loopback host. ApplicationHost.CreateApplicationHost opens the site's ASP.NET
// application domain, HttpListener takes the requests on 127.0.0.1, and a SimpleWorkerRequest
// subclass hands each one (verb, headers, posted body) to HttpRuntime and collects the answer.
//
// Usage: mono WebHost.exe SITE_FOLDER [PORT]   (the site's assemblies in SITE_FOLDER/bin)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
	/// <summary>One request, carried into the site's application domain.</summary>
	[Serializable]
	public class RequestData
	{
		public string Verb;
		public string Path;
		public string Query;
		public string[] HeaderNames;
		public string[] HeaderValues;
		public byte[] Body;
		public string RemoteAddress;
		public int LocalPort;
	}

	/// <summary>The answer, carried back out of the site's application domain.</summary>
	[Serializable]
	public class ResponseData
	{
		public int Status = 200;
		public string StatusDescription = "OK";
		public List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
		public byte[] Body;
	}

	/// <summary>Lives in the site's application domain and runs the requests there.</summary>
	public class SiteHost : MarshalByRefObject
	{
		public ResponseData Process(RequestData request)
		{
			ResponseData response = new ResponseData();
			ListenerWorkerRequest wr = new ListenerWorkerRequest(request, response);
			HttpRuntime.ProcessRequest(wr);
			wr.WaitForEnd();
			response.Body = wr.Output.ToArray();
			return response;
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}

	/// <summary>Feeds one RequestData to HttpRuntime and records what it sends.</summary>
	public class ListenerWorkerRequest : SimpleWorkerRequest
	{
		private readonly RequestData request;
		private readonly ResponseData response;
		private readonly System.Threading.ManualResetEvent ended = new System.Threading.ManualResetEvent(false);
		internal readonly MemoryStream Output = new MemoryStream();

		public ListenerWorkerRequest(RequestData request, ResponseData response)
			: base(request.Path.TrimStart('/'), request.Query ?? "", new StringWriter())
		{
			this.request = request;
			this.response = response;
		}

		internal void WaitForEnd()
		{
			ended.WaitOne(TimeSpan.FromMinutes(2));
		}

		public override string GetHttpVerbName() { return request.Verb; }
		// The host sends each answer whole with its length, so ASP.NET is told HTTP/1.0 and never
		// chunk-encodes a flushed response.
		public override string GetHttpVersion() { return "HTTP/1.0"; }
		public override string GetUriPath() { return request.Path; }
		public override string GetRawUrl() { return string.IsNullOrEmpty(request.Query) ? request.Path : request.Path + "?" + request.Query; }
		public override string GetRemoteAddress() { return request.RemoteAddress; }
		public override string GetLocalAddress() { return "127.0.0.1"; }
		public override int GetLocalPort() { return request.LocalPort; }
		public override string GetServerName() { return "127.0.0.1"; }

		public override string GetKnownRequestHeader(int index)
		{
			return Header(GetKnownRequestHeaderName(index));
		}

		public override string GetUnknownRequestHeader(string name)
		{
			return Header(name);
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			List<string[]> list = new List<string[]>();
			for (int i = 0; i < request.HeaderNames.Length; i++)
				if (GetKnownRequestHeaderIndex(request.HeaderNames[i]) < 0)
					list.Add(new string[] { request.HeaderNames[i], request.HeaderValues[i] });
			return list.ToArray();
		}

		private string Header(string name)
		{
			for (int i = 0; i < request.HeaderNames.Length; i++)
				if (string.Equals(request.HeaderNames[i], name, StringComparison.OrdinalIgnoreCase))
					return request.HeaderValues[i];
			return null;
		}

		public override byte[] GetPreloadedEntityBody() { return request.Body; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		public override int GetPreloadedEntityBodyLength() { return request.Body == null ? 0 : request.Body.Length; }
		public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

		public override void SendStatus(int statusCode, string statusDescription)
		{
			response.Status = statusCode;
			response.StatusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			response.Headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			response.Headers.Add(new KeyValuePair<string, string>(name, value));
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			Output.Write(data, 0, length);
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream f = File.OpenRead(filename))
			{
				f.Seek(offset, SeekOrigin.Begin);
				byte[] buffer = new byte[length < 0 ? f.Length - offset : length];
				int n = f.Read(buffer, 0, buffer.Length);
				Output.Write(buffer, 0, n);
			}
		}

		/// <summary>
		/// Flushing sends nothing here. The client gets the whole answer only after the request
		/// ends, while IIS passes flushed output on as it is written.
		/// </summary>
		public override void FlushResponse(bool finalFlush) { }

		public override void EndOfRequest()
		{
			ended.Set();
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: WebHost.exe SITE_FOLDER [PORT]");
				return 1;
			}
			string site = Path.GetFullPath(args[0]);
			int port = args.Length > 1 ? int.Parse(args[1]) : 8080;

			// The site's domain loads this assembly from SITE_FOLDER/bin.
			string self = typeof(Program).Assembly.Location;
			string bin = Path.Combine(site, "bin");
			Directory.CreateDirectory(bin);
			string copy = Path.Combine(bin, Path.GetFileName(self));
			if (!string.Equals(Path.GetFullPath(copy), self, StringComparison.Ordinal))
				File.Copy(self, copy, true);

			SiteHost host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", site);

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Serving " + site + " on http://127.0.0.1:" + port + "/");
			// Requests are served one at a time on this thread, so a slow request holds up every
			// other one; IIS serves requests concurrently.
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Serve(host, context, port);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
					try { context.Response.StatusCode = 500; context.Response.Close(); } catch { }
				}
			}
		}

		private static void Serve(SiteHost host, HttpListenerContext context, int port)
		{
			HttpListenerRequest req = context.Request;
			RequestData data = new RequestData();
			data.Verb = req.HttpMethod;
			data.Path = req.Url.AbsolutePath;
			data.Query = req.Url.Query.TrimStart('?');
			data.HeaderNames = req.Headers.AllKeys;
			data.HeaderValues = new string[data.HeaderNames.Length];
			for (int i = 0; i < data.HeaderNames.Length; i++)
				data.HeaderValues[i] = req.Headers[data.HeaderNames[i]];
			data.RemoteAddress = req.RemoteEndPoint.Address.ToString();
			data.LocalPort = port;
			if (req.HasEntityBody)
			{
				MemoryStream body = new MemoryStream();
				req.InputStream.CopyTo(body);
				data.Body = body.ToArray();
			}

			ResponseData answer = host.Process(data);

			HttpListenerResponse resp = context.Response;
			resp.StatusCode = answer.Status;
			resp.StatusDescription = answer.StatusDescription ?? "";
			foreach (KeyValuePair<string, string> h in answer.Headers)
			{
				if (string.Equals(h.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
					continue;
				if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
					resp.ContentType = h.Value;
				else
					resp.AddHeader(h.Key, h.Value);
			}
			resp.ContentLength64 = answer.Body.Length;
			resp.OutputStream.Write(answer.Body, 0, answer.Body.Length);
			resp.Close();
		}
	}
}
