/*
 * Starts a separate banner server process and sends HttpClient's default proxy to it. A single
 * test then loads the menu scene and waits for a banner image. It checks that the banner hides
 * after about seven seconds, ignores a tap while hidden and comes back. A tap on the shown banner
 * opens a store URL built from the image name and is reported to the server as a click.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class BannerTests : IDisposable {
	readonly Process server;

	// The stand-in banner server, on a free loopback port, as the game's HTTP proxy.
	public BannerTests() {
		// Binding to port 0 gets a free port from the system, and the listener is stopped so that
		// the server can bind that port.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "BannerServer.dll")}\" {port}") { RedirectStandardOutput = true });
		server.StandardOutput.ReadLine();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
	}

	public void Dispose() {
		server.Kill();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
	}

	[Fact]
	public void BannersLoadShowInTurnAndATapReportsTheClickAndOpensTheStorePage() {
		Play.Load(1);
		GameObject banner = Play.Object("Banner");
		for (int i = 0; i < 2000 && !banner.renderer.enabled; i++) {
			Engine.Frame();
			Thread.Sleep(1);
		}
		Assert.True(banner.renderer.enabled);
		Assert.Matches(@"^org\.example\.[a-z]+\d\.png$", banner.renderer.material.mainTexture.name);
		Engine.Run(7.1f);
		Assert.False(banner.renderer.enabled);
		Play.Tap(banner.transform.position);
		Assert.DoesNotContain("OpenURL", Play.Output.ToString());
		Engine.Run(2);
		Assert.True(banner.renderer.enabled);

		// Removing digits and ".png" turns a name such as org.example.abc1.png into the id
		// org.example.abc.
		string id = Regex.Replace(banner.renderer.material.mainTexture.name, @"\d|\.png", "");
		Play.Tap(banner.transform.position);
		Assert.Contains("OpenURL market://details?id=" + id, Play.Output.ToString());
		Assert.Equal($"click {id} (1)", server.StandardOutput.ReadLine());
	}
}
