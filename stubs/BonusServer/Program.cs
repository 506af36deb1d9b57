// Stand-in for the bonus partner's server: answers GET /google_play_ads/add_bonus?uid=..&game_id=..
// with 200 when both are given, 400 otherwise, 404 elsewhere. Takes the proxy's absolute request
// form too, so the game reaches it with HTTP_PROXY=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Web;

public static class Program
{
    public static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("Bonus server on 127.0.0.1:" + args[0]);
        while (true) {
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream()) {
                var reader = new StreamReader(stream);
                var requestLine = reader.ReadLine() ?? "";
                while (!string.IsNullOrEmpty(reader.ReadLine())) {
                }
                var status = Answer(requestLine);
                Console.WriteLine(requestLine + " -> " + status);
                var writer = new StreamWriter(stream);
                writer.Write("HTTP/1.1 " + status + "\r\nContent-Length: " + status.Length + "\r\nConnection: close\r\n\r\n" + status);
                writer.Flush();
            }
        }
    }

    static string Answer(string requestLine)
    {
        var parts = requestLine.Split(' ');
        if (parts.Length != 3 || parts[0] != "GET") {
            return "400 Bad Request";
        }
        var target = parts[1].StartsWith("/") ? new Uri("http://localhost" + parts[1]) : new Uri(parts[1]);
        if (target.AbsolutePath != "/google_play_ads/add_bonus") {
            return "404 Not Found";
        }
        var query = HttpUtility.ParseQueryString(target.Query);
        if (string.IsNullOrEmpty(query["uid"]) || string.IsNullOrEmpty(query["game_id"])) {
            return "400 Bad Request";
        }
        return "200 OK";
    }
}
