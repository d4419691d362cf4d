// Stand-in for the Belikov.GenuineChannels remoting library (GenuineTcpChannel,
// BasicChannelWithSecurity, its transport context and key store, the SSPI key provider), which
// can't be had. The channel hands on to .NET remoting's own TcpChannel, named and listening on the
// port given in its "name" and "port" properties; clients use tcp:// URLs.
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using Belikov.GenuineChannels.Security;
using Belikov.GenuineChannels.TransportContext;

namespace Belikov.GenuineChannels.DotNetRemotingLayer
{
	/// <summary>A remoting channel (sender and receiver) that carries a transport context with a key store.</summary>
	public class BasicChannelWithSecurity : IChannelReceiver, IChannelSender
	{
		private readonly TcpChannel mzChannel;
		private readonly ITransportContext mzTransportContext = new DefaultTransportContext();

		/// <summary>Opens the TcpChannel; the port property must be a number.</summary>
		protected BasicChannelWithSecurity(IDictionary properties, IClientChannelSinkProvider clientSinkProvider, IServerChannelSinkProvider serverSinkProvider)
		{
			Hashtable tcpProperties = new Hashtable();
			tcpProperties["name"] = properties["name"];
			tcpProperties["port"] = int.Parse((string)properties["port"]);
			mzChannel = new TcpChannel(tcpProperties, clientSinkProvider, serverSinkProvider);
		}

		public ITransportContext ITransportContext
		{
			get { return mzTransportContext; }
		}

		public string ChannelName { get { return mzChannel.ChannelName; } }
		public int ChannelPriority { get { return mzChannel.ChannelPriority; } }
		public object ChannelData { get { return mzChannel.ChannelData; } }
		public string Parse(string url, out string objectURI) { return mzChannel.Parse(url, out objectURI); }
		public string[] GetUrlsForUri(string objectURI) { return mzChannel.GetUrlsForUri(objectURI); }
		public void StartListening(object data) { mzChannel.StartListening(data); }
		public void StopListening(object data) { mzChannel.StopListening(data); }
		public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
		{
			return mzChannel.CreateMessageSink(url, remoteChannelData, out objectURI);
		}
	}
}

namespace Belikov.GenuineChannels.GenuineTcp
{
	using Belikov.GenuineChannels.DotNetRemotingLayer;

	/// <summary>The TCP channel.</summary>
	public class GenuineTcpChannel : BasicChannelWithSecurity
	{
		public GenuineTcpChannel(IDictionary properties, IClientChannelSinkProvider clientSinkProvider, IServerChannelSinkProvider serverSinkProvider)
			: base(properties, clientSinkProvider, serverSinkProvider)
		{
		}
	}
}

namespace Belikov.GenuineChannels.TransportContext
{
	using Belikov.GenuineChannels.Security;

	public interface ITransportContext
	{
		IKeyStore IKeyStore { get; }
	}

	/// <summary>The transport context of a channel: holds its key store.</summary>
	public class DefaultTransportContext : ITransportContext
	{
		private readonly IKeyStore mzKeyStore = new KeyStore();

		public IKeyStore IKeyStore
		{
			get { return mzKeyStore; }
		}
	}
}

namespace Belikov.GenuineChannels.Security
{
	/// <summary>Provides the security of the connections that use its key name.</summary>
	public interface IKeyProvider
	{
	}

	public interface IKeyStore
	{
		void SetKey(string keyName, IKeyProvider keyProvider);
	}

	/// <summary>The key providers of a transport context by key name.</summary>
	public class KeyStore : IKeyStore
	{
		private readonly Hashtable mzKeys = Hashtable.Synchronized(new Hashtable());

		public void SetKey(string keyName, IKeyProvider keyProvider) { mzKeys[keyName] = keyProvider; }
	}
}

namespace Belikov.GenuineChannels.Security.SSPI
{
	[Flags]
	public enum SspiFeatureFlags
	{
		None = 0
	}

	public enum SupportedSspiPackages
	{
		Negotiate
	}

	/// <summary>The server side of SSPI security with a package (Windows only: not carried out here).</summary>
	public class KeyProvider_SspiServer : IKeyProvider
	{
		public readonly SspiFeatureFlags RequiredFeatures;
		public readonly SupportedSspiPackages Package;

		public KeyProvider_SspiServer(SspiFeatureFlags requiredFeatures, SupportedSspiPackages package)
		{
			RequiredFeatures = requiredFeatures;
			Package = package;
		}
	}
}
