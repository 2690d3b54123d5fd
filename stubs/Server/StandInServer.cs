// Stand-in for the game's newsletter server (POST /subscribe) and mini-games list server
// (GET /miniGamesJSON.json and the icons it names): a small HTTP server on 127.0.0.1.
// The game reaches it through the WWW stand-in's setting GAME_WWW_BASE (e.g. http://127.0.0.1:5055).
// Port: first command-line argument, else the environment variable GAME_SERVER_PORT, else 5055.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Server {

	// One subscriber as EmailSubscription posts it (fields name, email, Igrica, list).
	public record Pretplatnik(string Ime, string Email, string Igrica, string Lista);

	public static class StandInServer {

		// Starts the server on http://127.0.0.1:<port>/; Dispose stops it.
		public static Pokrenut Start(int port) {
			return new Pokrenut(port);
		}

		public sealed class Pokrenut : IDisposable {

			readonly HttpListener slusalac = new HttpListener();
			readonly Dictionary<string, List<Pretplatnik>> liste = new Dictionary<string, List<Pretplatnik>>();

			internal Pokrenut(int port) {
				slusalac.Prefixes.Add("http://127.0.0.1:" + port + "/");
				slusalac.Start();
				Task.Run(Petlja);
			}

			// The subscribers recorded for one list (e.g. "LIST_ID_ENGLISH"), in the order they came.
			public IReadOnlyList<Pretplatnik> Pretplatnici(string lista) {
				lock (liste) {
					return liste.TryGetValue(lista, out List<Pretplatnik> l) ? l.ToArray() : Array.Empty<Pretplatnik>();
				}
			}

			public void Dispose() {
				slusalac.Close();
			}

			async Task Petlja() {
				while (true) {
					HttpListenerContext k;
					try {
						k = await slusalac.GetContextAsync();
					} catch (Exception) {
						return;
					}
					try {
						Odgovori(k.Request, k.Response);
					} catch (Exception e) {
						Console.WriteLine("greska: " + e.Message);
					}
				}
			}

			void Odgovori(HttpListenerRequest zahtev, HttpListenerResponse odgovor) {
				string putanja = zahtev.Url.AbsolutePath;
				int status;
				string tip = "application/json";
				byte[] telo;

				if (zahtev.HttpMethod == "POST" && putanja == "/subscribe") {
					string sadrzaj = new StreamReader(zahtev.InputStream, Encoding.UTF8).ReadToEnd();
					Dictionary<string, string> polja = new Dictionary<string, string>();
					foreach (string par in sadrzaj.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
						int i = par.IndexOf('=');
						string kljuc = WebUtility.UrlDecode(i < 0 ? par : par.Substring(0, i));
						polja[kljuc] = i < 0 ? "" : WebUtility.UrlDecode(par.Substring(i + 1));
					}
					polja.TryGetValue("name", out string ime);
					polja.TryGetValue("email", out string email);
					polja.TryGetValue("Igrica", out string igrica);
					polja.TryGetValue("list", out string lista);

					lock (liste) {
						if (!liste.TryGetValue(lista ?? "", out List<Pretplatnik> l)) {
							l = new List<Pretplatnik>();
							liste[lista ?? ""] = l;
						}
						l.Add(new Pretplatnik(ime, email, igrica, lista));
					}
					status = 200;
					telo = Encoding.UTF8.GetBytes("{\"result\":\"success\"}");
				} else if (zahtev.HttpMethod == "GET" && putanja == "/miniGamesJSON.json") {
					status = 200;
					telo = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "miniGamesJSON.json"));
				} else if (zahtev.HttpMethod == "GET" && putanja.EndsWith(".png")) {
					status = 200;
					tip = "image/png";
					telo = PraznaSlika;
				} else {
					status = 404;
					telo = Encoding.UTF8.GetBytes("{\"error\":\"not found\"}");
				}

				Console.WriteLine(zahtev.HttpMethod + " " + putanja + " -> " + status);
				odgovor.StatusCode = status;
				odgovor.ContentType = tip;
				odgovor.ContentLength64 = telo.Length;
				odgovor.OutputStream.Write(telo, 0, telo.Length);
				odgovor.Close();
			}
		}

		// A 1x1 white PNG (8-bit RGB) for every icon path.
		static readonly byte[] PraznaSlika = NapraviPng();

		static byte[] NapraviPng() {
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			// width 1, height 1, bit depth 8, color type 2 (RGB), compression, filter, interlace 0
			Deo(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 2, 0, 0, 0 });
			MemoryStream spakovano = new MemoryStream();
			using (ZLibStream z = new ZLibStream(spakovano, CompressionLevel.Optimal, true)) {
				z.Write(new byte[] { 0, 255, 255, 255 });
			}
			Deo(png, "IDAT", spakovano.ToArray());
			Deo(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Deo(MemoryStream png, string vrsta, byte[] podaci) {
			byte[] sve = new byte[4 + podaci.Length];
			Encoding.ASCII.GetBytes(vrsta).CopyTo(sve, 0);
			podaci.CopyTo(sve, 4);
			PisiBE(png, (uint)podaci.Length);
			png.Write(sve);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in sve) {
				crc ^= b;
				for (int i = 0; i < 8; i++) {
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
				}
			}
			PisiBE(png, crc ^ 0xFFFFFFFF);
		}

		static void PisiBE(MemoryStream s, uint v) {
			s.Write(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
		}
	}

	public static class Program {

		public static void Main(string[] args) {
			string p = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
			int port = string.IsNullOrEmpty(p) ? 5055 : int.Parse(p);
			using (StandInServer.Start(port)) {
				Console.WriteLine("Stand-in server on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
				ManualResetEvent kraj = new ManualResetEvent(false);
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; kraj.Set(); };
				kraj.WaitOne();
			}
		}
	}
}
