// Stand-in for the remote payment server (in production a web server in front of SQL stored procedures):
// a console host that publishes RemotePaymentService over .NET Remoting's HTTP channel on the loopback.
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace Com.CalvaZa.RemotePayment.Server
{
	/// <summary>
	/// RemotePaymentServer.exe [port [data file]]: port 8085 and RemotePaymentData.xml beside the exe by default
	/// </summary>
	public static class Server
	{
		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
			string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RemotePaymentData.xml");
			RemotePaymentService.Load(file);

			//The binary formatter takes every type, behind the sink that answers refused logons with 401
			BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
			formatter.TypeFilterLevel = TypeFilterLevel.Full;
			IDictionary properties = new Hashtable();
			properties["name"] = "RemotePaymentServer";
			properties["port"] = port;
			properties["bindTo"] = "127.0.0.1";
			ChannelServices.RegisterChannel(new HttpChannel(properties, new BinaryClientFormatterSinkProvider(), new RefusalSinkProvider(formatter)), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemotePaymentService), "RemotePaymentService.rem", WellKnownObjectMode.Singleton);

			//Mono's listener only answers requests addressed to the host it is bound to, so clients use 127.0.0.1
			Console.WriteLine("Serving http://127.0.0.1:{0}/RemotePaymentService.rem from {1}; Ctrl+C stops", port, file);
			Thread.Sleep(Timeout.Infinite);
		}
	}

	/// <summary>
	/// Puts a RefusalSink in front of the formatter sink
	/// </summary>
	class RefusalSinkProvider : IServerChannelSinkProvider
	{
		IServerChannelSinkProvider next;

		public RefusalSinkProvider(IServerChannelSinkProvider next)
		{
			this.next = next;
		}

		public IServerChannelSinkProvider Next
		{
			get { return next; }
			set { next = value; }
		}

		public void GetChannelData(IChannelDataStore channelData)
		{
		}

		public IServerChannelSink CreateSink(IChannelReceiver channel)
		{
			return new RefusalSink(next.CreateSink(channel));
		}
	}

	/// <summary>
	/// Answers HTTP 401 Unauthorized when the service refused a logon, as the production web server did,
	/// so that the client's HTTP request fails with the WebException "(401) Unauthorized".
	/// It serves one call at a time, so the service's data needs no other locking.
	/// </summary>
	class RefusalSink : BaseChannelSinkWithProperties, IServerChannelSink
	{
		static readonly object oneAtATime = new object();
		IServerChannelSink next;

		public RefusalSink(IServerChannelSink next)
		{
			this.next = next;
		}

		public IServerChannelSink NextChannelSink
		{
			get { return next; }
		}

		public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg,
			ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg,
			out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			lock (oneAtATime)
			{
				RemotePaymentService.Refused = false;
				ServerProcessing result = next.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream,
					out responseMsg, out responseHeaders, out responseStream);
				if (RemotePaymentService.Refused)
				{
					responseHeaders["__HttpStatusCode"] = "401";
					responseHeaders["__HttpReasonPhrase"] = "Unauthorized";
				}
				return result;
			}
		}

		//Never called: this sink does not put itself on the sink stack
		public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg,
			ITransportHeaders headers, Stream stream)
		{
		}

		public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg,
			ITransportHeaders headers)
		{
			return null;
		}
	}
}
