// Stand-in for the NIST time server: a local HTTP server answering with this machine's clock.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Answers any GET with time="microseconds since 1970-01-01 UTC", as NistTime reads it.
/// Tests point NistTime.timeUrl at Url.
/// </summary>
public class TimeServer : IDisposable
{
	HttpListener listener = new HttpListener();

	public string Url { get; private set; }

	public TimeServer()
	{
		// Port 0 lets the system pick a free port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		listener.BeginGetContext(Answer, null);
	}

	void Answer(IAsyncResult result)
	{
		if (!listener.IsListening)
			return;
		HttpListenerContext context = listener.EndGetContext(result);
		listener.BeginGetContext(Answer, null);
		long microseconds = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks / 10;
		byte[] body = Encoding.UTF8.GetBytes("<timestamp time=\"" + microseconds + "\" delay=\"0\"/>");
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	public void Dispose()
	{
		listener.Close();
	}
}
