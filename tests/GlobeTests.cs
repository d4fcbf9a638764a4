/*
 * Tests the NetworkGlobe level against a local HTTP server. A module initializer points http_proxy
 * at a loopback listener before any request is made. Each test sets the reply that the listener
 * sends, then runs frames until the expected console line appears, and finally checks the scene.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;
using N = System.Numerics;

public class GlobeTests {
	/// <summary>
	/// Static and read by the listener thread. Each test sets it before loading the level, which
	/// relies on tests running one at a time.
	/// </summary>
	private static string reply = "{\"status\":0}";

	// Before any request, the program's http_proxy is set to this loopback server, which answers every request with the reply.
	[ModuleInitializer]
	internal static void answerOnLoopback() {
		// Port 0 lets the system pick a free port, and LocalEndpoint then gives the address and
		// the port that were chosen.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		System.Environment.SetEnvironmentVariable("http_proxy", "http://" + listener.LocalEndpoint);
		new Thread(() => {
			while (true) using (TcpClient client = listener.AcceptTcpClient()) {
				NetworkStream stream = client.GetStream();
				var request = new StreamReader(stream);
				// Reads request lines up to the blank line that ends the headers.
				while (!string.IsNullOrEmpty(request.ReadLine())) {}
				byte[] body = Encoding.UTF8.GetBytes(reply);
				// Content-Length marks where the body ends. The using block closes the connection
				// after the write.
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write(body);
			}
		}) { IsBackground = true }.Start();
	}

	// The NetworkGlobe level, run until the console shows the line.
	private static void loadGlobeUntil(string line) {
		StringWriter output = GameTests.captureOutput();
		Game.start("NetworkGlobe");
		// Allows the request at most 500 frames, sleeping 10 ms before each, which is roughly 5
		// seconds, and stops as soon as the line appears.
		for (int i = 0; i < 500 && !output.ToString().Contains(line); i++) {
			Thread.Sleep(10);
			Engine.frame();
		}
		Assert.Contains(line, output.ToString());
	}

	[Fact]
	public void aLocatedAddressGetsAMarkerOnTheEarthsSurfaceAtItsLatitudeAndLongitude() {
		reply = "{\"status\":1,\"lookup\":{\"lat\":\"40.7\",\"lng\":\"-74\",\"location\":\"New York, US\"}}";
		loadGlobeUntil("Datapoint added : New York, US (Lat/Lon : 40.7/-74)");

		Transform marker = ScriptsTests.find("Datapoint_New York, US");
		Assert.Equal("Datapoints_Container", marker.parent.parent.gameObject.name);
		double lat = 40.7 * System.Math.PI / 180, lng = -74 * System.Math.PI / 180;
		// The surface point for latitude 40.7 and longitude -74 on a radius of 2.5 is x =
		// -cos(lat)·sin(lng) ≈ 1.82, y = sin(lat) ≈ 1.63 and z = cos(lat)·cos(lng) ≈ 0.52.
		var surface = new N.Vector3((float)(-System.Math.Cos(lat) * System.Math.Sin(lng)), (float)System.Math.Sin(lat), (float)(System.Math.Cos(lat) * System.Math.Cos(lng))) * 2.5f;
		Assert.True(N.Vector3.Distance(surface, marker.position) < 0.001f);
	}

	[Fact]
	public void anAddressThatIsNotFoundGetsAnErrorAndNoMarker() {
		reply = "{\"status\":0}";
		loadGlobeUntil("ERROR : Could not lookup 235.223.97.200");

		Assert.DoesNotContain(Engine.scene, o => o.name.StartsWith("Datapoint_"));
	}
}
