/*
 * Tests Common's HTTP post and FTP upload against real servers run under /usr/bin/python3 on a
 * loopback port: the center.py script for HTTP and the pyftpdlib module for FTP. FreePort picks a
 * port, StartServer launches the process and waits until a TCP connection succeeds, and each test
 * kills its server in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace GallaRel.Tests
{
	// センターへの送信のテスト。サーバは127.0.0.1で起動する
	public class CenterTests {

		// 空いているポートを取得する
		static int FreePort()
		{
			// Port 0 lets the OS choose a free port, which is read back and released for the
			// server to bind.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		// サーバを起動して接続できるまで待つ
		static Process StartServer(int port, string arguments)
		{
			Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments) { UseShellExecute = false });
			// Polls up to 100 times at 100 ms, about 10 seconds, before killing the process and
			// failing.
			for (int i = 0; i < 100; i++) {
				try {
					using (new TcpClient("127.0.0.1", port)) return server;
				} catch (SocketException) {
					Thread.Sleep(100);
				}
			}
			server.Kill();
			throw new Exception("server did not start: " + arguments);
		}

		[Fact]
		public void PostsToCenterWithProjectName()
		{
			int port = FreePort();
			string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "center.py");
			string url = "http://127.0.0.1:" + port + "/receipt/send";
			using (Process server = StartServer(port, stub + " " + port)) {
				try {
					// PROJECT_NAMEはテストのApp.configでtestproj
					Assert.Equal("/testproj/send\nutf-8\nstore=店舗&no=1",
						new Common().serverConnectURL(url, "store=%E5%BA%97%E8%88%97&no=1"));
				} finally {
					server.Kill();
				}
			}
			// After the server is killed nothing listens on the port, and the same post is
			// expected to give "NG".
			Assert.Equal("NG", new Common().serverConnectURL(url, "no=1"));
		}

		[Fact]
		public void SendsFilesByFtp()
		{
			string dir = Path.Combine(Path.GetTempPath(), "gallarel-" + Guid.NewGuid().ToString("N"));
			string served = Path.Combine(dir, "served");
			Directory.CreateDirectory(served);
			// 改行を含む内容もそのまま送る
			File.WriteAllText(Path.Combine(dir, "a.zip"), "first\r\n");
			File.WriteAllText(Path.Combine(dir, "b.zip"), "second");
			int port = FreePort();
			string cwd = Environment.CurrentDirectory;
			// ファイル名はローカルのパスとサーバでの名前の両方
			Environment.CurrentDirectory = dir;
			using (Process server = StartServer(port, "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + served + " -u center -P secret")) {
				try {
					Common common = new Common();
					string address = "127.0.0.1:" + port;
					Assert.Equal("OK", common.ftpSend(address, "center", "secret", new[] { "a.zip", "b.zip" }));
					Assert.Equal("first\r\n", File.ReadAllText(Path.Combine(served, "a.zip")));
					Assert.Equal("second", File.ReadAllText(Path.Combine(served, "b.zip")));
					// A wrong password must make ftpSend return "NG".
					Assert.Equal("NG", common.ftpSend(address, "center", "wrong", new[] { "a.zip" }));
				} finally {
					server.Kill();
					Environment.CurrentDirectory = cwd;
					Directory.Delete(dir, true);
				}
			}
		}
	}
}
