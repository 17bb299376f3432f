// Stand-in for the banner server: a small HTTP server on 127.0.0.1, at the port given on the
// command line. The game reaches it as its HTTP proxy, so a request names the server's address
// in full, and only the last part of its path is read.
// getBannerNames.php answers the names of the PNG files beside this program, comma-separated; a
// file's name answers its bytes; addBannerClicks.php?ID counts a click on the banner ID and prints it.
using System.Net;
using System.Net.Sockets;
using System.Text;

int port = int.Parse(args[0]);
string folder = AppContext.BaseDirectory;
var clicks = new Dictionary<string, int>();
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"banner server on 127.0.0.1:{port}");
while (true) {
	using TcpClient client = listener.AcceptTcpClient();
	try {
		Answer(client.GetStream());
	} catch (IOException) {
	}
}

void Answer(NetworkStream stream) {
	var reader = new StreamReader(stream, Encoding.ASCII);
	string[] request = (reader.ReadLine() ?? "").Split(' ');
	while (!string.IsNullOrEmpty(reader.ReadLine())) {
	}
	string target = request.Length > 1 ? request[1] : "/";
	string name = target.Substring(target.LastIndexOf('/') + 1), id = "";
	int q = name.IndexOf('?');
	if (q >= 0) {
		id = name.Substring(q + 1);
		name = name.Substring(0, q);
	}
	string[] banners = Directory.GetFiles(folder, "*.png").Select(Path.GetFileName).Order().ToArray()!;
	byte[] body = Array.Empty<byte>();
	string status = "200 OK";
	if (name == "getBannerNames.php") {
		body = Encoding.ASCII.GetBytes(string.Join(",", banners));
	} else if (name == "addBannerClicks.php") {
		clicks[id] = clicks.GetValueOrDefault(id) + 1;
		Console.WriteLine($"click {id} ({clicks[id]})");
	} else if (banners.Contains(name)) {
		body = File.ReadAllBytes(Path.Combine(folder, name));
	} else {
		status = "404 Not Found";
	}
	stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
	stream.Write(body);
}
