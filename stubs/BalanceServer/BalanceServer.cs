// Stand-in for the balance server that GameBalancerController downloads its settings from: it answers
// every GET on 127.0.0.1 with BalanceTest.json. The start command points http_proxy at it, so the
// game's fixed URL reaches it unchanged.
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class BalanceServer
{
	public static void Main(string[] args)
	{
		Console.WriteLine("Balance server on 127.0.0.1:" + Start(args.Length > 0 ? int.Parse(args[0]) : 8089));
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Serves on a background thread; port 0 takes a free one. Returns the port.</summary>
	public static int Start(int port)
	{
		byte[] body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "BalanceTest.json"));
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				using TcpClient client = listener.AcceptTcpClient();
				try
				{
					using NetworkStream stream = client.GetStream();
					var reader = new StreamReader(stream);
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
					stream.Write(body);
				}
				catch (IOException)
				{
					// The client went away before the answer: serve the next one.
				}
			}
		}) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}
}
