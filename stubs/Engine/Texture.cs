// Stand-in for UnityEngine.Texture, Texture2D and TextureFormat (Unity engine): a texture keeps its
// size and 8-bit pixels; EncodeToPNG writes a real PNG and LoadImage reads one back (8-bit RGB or
// RGBA, not interlaced, filter 0 on every row as EncodeToPNG writes it). Nothing is uploaded or drawn.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {
	public enum TextureFormat {
		RGB24 = 3,
		ARGB32 = 5,
		PVRTC_RGB4 = 32
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		static readonly byte[] potpisPng = { 137, 80, 78, 71, 13, 10, 26, 10 };
		static readonly uint[] crcTabela = NapraviCrcTabelu();

		TextureFormat format;
		// RGBA bytes, row 0 at the bottom as Unity counts y.
		byte[] pikseli;

		/// <summary>
		/// The mipmap argument is ignored and no mip levels are kept, while Unity builds a mip
		/// chain when it is true.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
			this.format = format;
			pikseli = new byte[width * height * 4];
		}

		bool imaAlfu {
			get { return format == TextureFormat.ARGB32; }
		}

		// Coordinates outside the texture repeat, as with Unity's default wrap mode.
		int Indeks(int x, int y) {
			x = ((x % width) + width) % width;
			y = ((y % height) + height) % height;
			return (y * width + x) * 4;
		}

		public Color GetPixel(int x, int y) {
			int i = Indeks(x, y);
			return new Color(pikseli[i] / 255f, pikseli[i + 1] / 255f, pikseli[i + 2] / 255f, pikseli[i + 3] / 255f);
		}

		public void SetPixel(int x, int y, Color color) {
			int i = Indeks(x, y);
			pikseli[i] = UBajt(color.r);
			pikseli[i + 1] = UBajt(color.g);
			pikseli[i + 2] = UBajt(color.b);
			pikseli[i + 3] = imaAlfu ? UBajt(color.a) : (byte)255;
		}

		static byte UBajt(float v) {
			if (v < 0f) {
				v = 0f;
			}
			if (v > 1f) {
				v = 1f;
			}
			return (byte)MathF.Round(v * 255f);
		}

		// The pixels live on this side only, so there is nothing to upload.
		public void Apply() {
		}

		// RGBA for ARGB32, RGB for the formats without alpha; filter 0 on every row.
		public byte[] EncodeToPNG() {
			int kanali = imaAlfu ? 4 : 3;
			int red = width * kanali;
			byte[] sirovo = new byte[(red + 1) * height];
			int k = 0;
			for (int y = height - 1; y >= 0; y--) {
				sirovo[k++] = 0;
				for (int x = 0; x < width; x++) {
					int i = (y * width + x) * 4;
					for (int c = 0; c < kanali; c++) {
						sirovo[k++] = pikseli[i + c];
					}
				}
			}

			MemoryStream spakovano = new MemoryStream();
			using (ZLibStream z = new ZLibStream(spakovano, CompressionLevel.Optimal, true)) {
				z.Write(sirovo, 0, sirovo.Length);
			}

			byte[] zaglavlje = new byte[13];
			UpisiBE(zaglavlje, 0, (uint)width);
			UpisiBE(zaglavlje, 4, (uint)height);
			zaglavlje[8] = 8;
			zaglavlje[9] = (byte)(imaAlfu ? 6 : 2);

			MemoryStream izlaz = new MemoryStream();
			izlaz.Write(potpisPng, 0, potpisPng.Length);
			UpisiDeo(izlaz, "IHDR", zaglavlje);
			UpisiDeo(izlaz, "IDAT", spakovano.ToArray());
			UpisiDeo(izlaz, "IEND", new byte[0]);
			return izlaz.ToArray();
		}

		// Takes the PNG's size and pixels (the texture becomes ARGB32); answers false and leaves the
		// texture as it was for anything else.
		public bool LoadImage(byte[] data) {
			// Only PNG is read here, so JPG data gives false, while Unity's LoadImage also decodes
			// JPG.
			if (data == null || data.Length < potpisPng.Length) {
				return false;
			}
			for (int i = 0; i < potpisPng.Length; i++) {
				if (data[i] != potpisPng[i]) {
					return false;
				}
			}

			int sirina = 0, visina = 0, kanali = 0;
			MemoryStream spakovano = new MemoryStream();
			int p = potpisPng.Length;
			while (p + 8 <= data.Length) {
				int duzina = (int)CitajBE(data, p);
				string vrsta = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
				int pocetak = p + 8;
				if (duzina < 0 || pocetak + duzina > data.Length) {
					return false;
				}
				if (vrsta == "IHDR") {
					sirina = (int)CitajBE(data, pocetak);
					visina = (int)CitajBE(data, pocetak + 4);
					byte dubina = data[pocetak + 8];
					byte vrstaBoje = data[pocetak + 9];
					byte preplet = data[pocetak + 12];
					if (dubina != 8 || preplet != 0 || (vrstaBoje != 2 && vrstaBoje != 6)) {
						return false;
					}
					kanali = vrstaBoje == 6 ? 4 : 3;
				} else if (vrsta == "IDAT") {
					spakovano.Write(data, pocetak, duzina);
				} else if (vrsta == "IEND") {
					break;
				}
				p = pocetak + duzina + 4;
			}
			if (kanali == 0 || sirina <= 0 || visina <= 0) {
				return false;
			}

			int red = sirina * kanali;
			byte[] sirovo = new byte[(red + 1) * visina];
			try {
				spakovano.Position = 0;
				using (ZLibStream z = new ZLibStream(spakovano, CompressionMode.Decompress)) {
					int procitano = 0;
					while (procitano < sirovo.Length) {
						int n = z.Read(sirovo, procitano, sirovo.Length - procitano);
						if (n == 0) {
							return false;
						}
						procitano += n;
					}
				}
			} catch (InvalidDataException) {
				return false;
			}

			byte[] novi = new byte[sirina * visina * 4];
			for (int r = 0; r < visina; r++) {
				int s = r * (red + 1);
				if (sirovo[s] != 0) {
					return false;
				}
				int y = visina - 1 - r;
				for (int x = 0; x < sirina; x++) {
					int d = (y * sirina + x) * 4;
					int i = s + 1 + x * kanali;
					novi[d] = sirovo[i];
					novi[d + 1] = sirovo[i + 1];
					novi[d + 2] = sirovo[i + 2];
					novi[d + 3] = kanali == 4 ? sirovo[i + 3] : (byte)255;
				}
			}

			width = sirina;
			height = visina;
			format = TextureFormat.ARGB32;
			pikseli = novi;
			return true;
		}

		static void UpisiDeo(Stream izlaz, string vrsta, byte[] podaci) {
			byte[] duzina = new byte[4];
			UpisiBE(duzina, 0, (uint)podaci.Length);
			izlaz.Write(duzina, 0, 4);
			byte[] vrstaBajtovi = System.Text.Encoding.ASCII.GetBytes(vrsta);
			izlaz.Write(vrstaBajtovi, 0, 4);
			izlaz.Write(podaci, 0, podaci.Length);
			uint crc = 0xFFFFFFFFu;
			crc = Crc(crc, vrstaBajtovi);
			crc = Crc(crc, podaci);
			byte[] crcBajtovi = new byte[4];
			UpisiBE(crcBajtovi, 0, crc ^ 0xFFFFFFFFu);
			izlaz.Write(crcBajtovi, 0, 4);
		}

		static uint Crc(uint crc, byte[] podaci) {
			for (int i = 0; i < podaci.Length; i++) {
				crc = crcTabela[(crc ^ podaci[i]) & 0xFF] ^ (crc >> 8);
			}
			return crc;
		}

		static uint[] NapraviCrcTabelu() {
			uint[] tabela = new uint[256];
			for (uint n = 0; n < 256; n++) {
				uint c = n;
				for (int k = 0; k < 8; k++) {
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				}
				tabela[n] = c;
			}
			return tabela;
		}

		static void UpisiBE(byte[] b, int o, uint v) {
			b[o] = (byte)(v >> 24);
			b[o + 1] = (byte)(v >> 16);
			b[o + 2] = (byte)(v >> 8);
			b[o + 3] = (byte)v;
		}

		static uint CitajBE(byte[] b, int o) {
			return ((uint)b[o] << 24) | ((uint)b[o + 1] << 16) | ((uint)b[o + 2] << 8) | b[o + 3];
		}
	}
}
