// Stand-in for the game's server: on 127.0.0.1 it answers a POST of games/list or ad/get_banner
// with the JSON file of that name in its data folder (slashes as '_'), where "{address}" becomes its
// own address, and serves the PNGs there. Each request is logged to standard error.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class StubServer
{
	public static readonly string data = Path.Combine(AppContext.BaseDirectory, "data");

	// Port 0 takes a free one. Returns the server's address, ending in '/'.
	public static string Start(int port, string dataFolder)
	{
		if (port == 0)
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
		}
		string address = "http://127.0.0.1:" + port + "/";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(address);
		listener.Start();
		new Thread(() => { while (true) Answer(listener.GetContext(), address, dataFolder); }) { IsBackground = true }.Start();
		return address;
	}

	static void Answer(HttpListenerContext context, string address, string dataFolder)
	{
		HttpListenerRequest request = context.Request;
		string path = request.Url.AbsolutePath.Trim('/');
		Console.Error.WriteLine(request.HttpMethod + " /" + path + " " + new StreamReader(request.InputStream).ReadToEnd());
		bool image = path.EndsWith(".png");
		string file = Path.Combine(dataFolder, image ? path : path.Replace('/', '_') + ".json");
		byte[] answer = new byte[0];
		if (!File.Exists(file) || (!image && request.HttpMethod != "POST"))
			context.Response.StatusCode = 404;
		else
			answer = image ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes(File.ReadAllText(file).Replace("{address}", address));
		context.Response.OutputStream.Write(answer, 0, answer.Length);
		context.Response.Close();
	}
}
