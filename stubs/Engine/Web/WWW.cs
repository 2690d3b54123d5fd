// Stand-in for UnityEngine.WWW (Unity engine): a real HTTP request made with .NET's HttpClient on a task
// started in the constructor; a coroutine that yielded it resumes once isDone is true.
// Setting: the environment variable GAME_WWW_BASE (e.g. http://127.0.0.1:5055), when set, takes the
// place of the scheme, host and port written in the code; the path and query are kept.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

	public class WWW {

		static readonly HttpClient klijent = new HttpClient();

		volatile bool gotovo;
		string greska;
		string tekst;
		byte[] bajtovi;

		public WWW(string url) {
			Task.Run(() => Posalji(new HttpRequestMessage(HttpMethod.Get, Adresa(url))));
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers) {
			HttpRequestMessage zahtev = new HttpRequestMessage(HttpMethod.Post, Adresa(url));
			zahtev.Content = new ByteArrayContent(postData);
			if (headers != null) {
				foreach (KeyValuePair<string, string> h in headers) {
					if (!zahtev.Headers.TryAddWithoutValidation(h.Key, h.Value)) {
						zahtev.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				}
			}
			Task.Run(() => Posalji(zahtev));
		}

		public bool isDone { get { return gotovo; } }

		// null on a 2xx answer, else the status ("404 Not Found") or the exception's message.
		public string error { get { return greska; } }

		public string data { get { return tekst; } }

		public void LoadImageIntoTexture(Texture2D tex) {
			tex.LoadImage(bajtovi);
		}

		static string Adresa(string url) {
			string baza = Environment.GetEnvironmentVariable("GAME_WWW_BASE");
			if (string.IsNullOrEmpty(baza)) {
				return url;
			}
			return baza.TrimEnd('/') + new Uri(url).PathAndQuery;
		}

		async Task Posalji(HttpRequestMessage zahtev) {
			try {
				using (HttpResponseMessage odgovor = await klijent.SendAsync(zahtev)) {
					bajtovi = await odgovor.Content.ReadAsByteArrayAsync();
					tekst = System.Text.Encoding.UTF8.GetString(bajtovi);
					if (!odgovor.IsSuccessStatusCode) {
						greska = (int)odgovor.StatusCode + " " + odgovor.ReasonPhrase;
					}
				}
			} catch (Exception e) {
				greska = e.Message;
			}
			gotovo = true;
		}
	}
}
