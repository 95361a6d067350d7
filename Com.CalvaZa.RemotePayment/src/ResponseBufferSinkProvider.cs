using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;

namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// Puts a ResponseBufferSink between the client formatter and the HTTP transport.
	/// </summary>
	public class ResponseBufferSinkProvider : IClientChannelSinkProvider
	{
		private IClientChannelSinkProvider next;

		public IClientChannelSinkProvider Next
		{
			get { return next; }
			set { next = value; }
		}

		public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
		{
			return new ResponseBufferSink(next.CreateSink(channel, url, remoteChannelData));
		}
	}

	/// <summary>
	/// Reads each response to its end and closes it. Mono's formatter reads only the message and leaves
	/// the HTTP response open, which keeps its connection busy: with two connections per server the
	/// third call would wait for ever.
	/// </summary>
	public class ResponseBufferSink : BaseChannelSinkWithProperties, IClientChannelSink
	{
		private IClientChannelSink next;

		public ResponseBufferSink(IClientChannelSink next)
		{
			this.next = next;
		}

		public IClientChannelSink NextChannelSink
		{
			get { return next; }
		}

		public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream,
			out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			next.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
			MemoryStream buffer = new MemoryStream();
			responseStream.CopyTo(buffer);
			responseStream.Close();
			buffer.Position = 0;
			responseStream = buffer;
		}

		public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			next.AsyncProcessRequest(sinkStack, msg, headers, stream);
		}

		//Never called: this sink does not put itself on the sink stack
		public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
		{
		}

		public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
		{
			return next.GetRequestStream(msg, headers);
		}
	}
}
