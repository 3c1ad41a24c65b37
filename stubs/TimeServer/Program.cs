// Stand-in for the time server DailyTime asks (not that server): answers every GET, whatever its
// address, with this machine's date and time as the JSON DailyTime reads. Point the game at it with
// WWW_PROXY=http://127.0.0.1:PORT, so the request for the server's own address comes here.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class TimeServer
{
	public static string Answer(DateTime now)
	{
		return "[{\"Year\":\"" + now.ToString("yyyy") + "\",\"Month\":\"" + now.ToString("MM") + "\",\"Day\":\"" + now.ToString("dd")
			+ "\",\"Hour\":\"" + now.ToString("HH") + "\",\"Min\":\"" + now.ToString("mm") + "\",\"Sec\":\"" + now.ToString("ss") + "\"}]";
	}

	/// <summary>Waits for one request and answers it; returns its request line.</summary>
	public static string AnswerOne(TcpListener listener)
	{
		using (TcpClient client = listener.AcceptTcpClient())
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string request = reader.ReadLine();
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			byte[] body = Encoding.UTF8.GetBytes(Answer(DateTime.Now));
			string head = "HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head));
			stream.Write(body);
			return request;
		}
	}

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("time server on 127.0.0.1:" + port);
		while (true) Console.WriteLine(AnswerOne(listener));
	}
}
