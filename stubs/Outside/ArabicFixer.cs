// Stand-in for ArabicSupport.ArabicFixer (an outside package): a small replacement written for this
// stand-in. It joins Arabic letters into their contextual presentation forms (Arabic Presentation
// Forms-B: isolated, final, initial, medial; lam with alef as one ligature), drops the tashkeel marks
// unless asked to keep them, writes Hindu digits when asked, and reverses each line that holds Arabic
// for left-to-right display, keeping runs of Latin letters and digits in their order. Text without
// Arabic letters comes back unchanged.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport {

	public static class ArabicFixer {

		// How many presentation forms each letter U+0621..U+064A has, in the order they follow each
		// other from U+FE80: 1 = isolated only, 2 = isolated and final (joins the letter before it
		// only), 4 = isolated, final, initial, medial. 0: none (U+063B..U+0640; the tatweel is apart).
		const string Oblici = "12222424244444222244444444" + "000000" + "4444444224";

		static readonly char[] prviOblik = new char[Oblici.Length];

		static ArabicFixer() {
			int kod = 0xFE80;
			for (int i = 0; i < Oblici.Length; i++) {
				prviOblik[i] = (char)kod;
				kod += Oblici[i] - '0';
			}
		}

		public static string Fix(string str) {
			return Fix(str, false, false);
		}

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers) {
			bool imaArapskih = false;
			foreach (char c in str) {
				if (c >= '\u0621' && c <= '\u064A') {
					imaArapskih = true;
				}
			}
			if (!imaArapskih) {
				return str;
			}

			StringBuilder ulaz = new StringBuilder();
			foreach (char c in str) {
				if (Tashkeel(c) && !showTashkeel) {
					continue;
				}
				ulaz.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + 0x0660) : c);
			}
			string s = ulaz.ToString();

			StringBuilder spojeno = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				int broj = Broj(c);
				if (broj == 0) {
					spojeno.Append(c);
					continue;
				}
				int pre = Sused(s, i, -1);
				int posle = Sused(s, i, 1);
				bool saPrethodnim = broj >= 2 && pre >= 0 && Broj(s[pre]) == 4;
				if (c == '\u0644' && posle >= 0 && LamAlef(s[posle]) != 0) {
					spojeno.Append((char)(LamAlef(s[posle]) + (saPrethodnim ? 1 : 0)));
					for (int k = i + 1; k < posle; k++) {
						spojeno.Append(s[k]);
					}
					i = posle;
					continue;
				}
				bool saSledecim = broj == 4 && posle >= 0 && Broj(s[posle]) >= 2;
				int oblik = saPrethodnim ? (saSledecim ? 3 : 1) : (saSledecim ? 2 : 0);
				spojeno.Append(c == '\u0640' ? c : (char)(prviOblik[c - 0x0621] + oblik));
			}

			string[] redovi = spojeno.ToString().Split('\n');
			for (int r = 0; r < redovi.Length; r++) {
				redovi[r] = Okreni(redovi[r]);
			}
			return string.Join("\n", redovi);
		}

		// Forms of a letter (the tatweel joins on both sides); 0 for anything else.
		static int Broj(char c) {
			if (c == '\u0640') {
				return 4;
			}
			if (c < '\u0621' || c > '\u064A') {
				return 0;
			}
			return Oblici[c - 0x0621] - '0';
		}

		static bool Tashkeel(char c) {
			return c >= '\u064B' && c <= '\u0652';
		}

		// The isolated lam-alef ligature for an alef after lam (its final form is the next code).
		static int LamAlef(char c) {
			switch (c) {
				case '\u0622': return 0xFEF5;
				case '\u0623': return 0xFEF7;
				case '\u0625': return 0xFEF9;
				case '\u0627': return 0xFEFB;
			}
			return 0;
		}

		// The index of the nearest character before (-1) or after (1) i that is not a tashkeel mark.
		static int Sused(string s, int i, int smer) {
			int j = i + smer;
			while (j >= 0 && j < s.Length && Tashkeel(s[j])) {
				j += smer;
			}
			return j >= 0 && j < s.Length ? j : -1;
		}

		static bool Arapski(char c) {
			return (c >= '\u0600' && c <= '\u06FF') || (c >= '\uFE70' && c <= '\uFEFF');
		}

		// Latin letters and digits (Hindu digits too) read left to right.
		static bool Ltr(char c) {
			return char.IsDigit(c) || (char.IsLetter(c) && !Arapski(c));
		}

		// Reverses a line that holds Arabic; a run of left-to-right text (with the spaces and . , : - /
		// inside it) stays in order, and a letter keeps its tashkeel marks after it.
		static string Okreni(string red) {
			bool imaArapskih = false;
			foreach (char c in red) {
				if (Arapski(c) && !char.IsDigit(c)) {
					imaArapskih = true;
				}
			}
			if (!imaArapskih) {
				return red;
			}
			List<string> delovi = new List<string>();
			int i = 0;
			while (i < red.Length) {
				int j = i + 1;
				if (Ltr(red[i])) {
					while (j < red.Length && (Ltr(red[j]) || (" .,:-/".IndexOf(red[j]) >= 0 && j + 1 < red.Length && Ltr(red[j + 1])))) {
						j++;
					}
				} else {
					while (j < red.Length && Tashkeel(red[j])) {
						j++;
					}
				}
				delovi.Add(red.Substring(i, j - i));
				i = j;
			}
			delovi.Reverse();
			return string.Concat(delovi);
		}
	}
}
