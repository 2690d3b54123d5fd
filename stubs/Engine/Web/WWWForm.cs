// Stand-in for UnityEngine.WWWForm (Unity engine): the fields added, sent url-encoded
// (application/x-www-form-urlencoded). As in Unity, headers gives a new dictionary on each read.
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace UnityEngine {

	public class WWWForm {

		readonly List<KeyValuePair<string, string>> polja = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) {
			polja.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public byte[] data {
			get {
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> p in polja) {
					if (sb.Length > 0) {
						sb.Append('&');
					}
					sb.Append(WebUtility.UrlEncode(p.Key)).Append('=').Append(WebUtility.UrlEncode(p.Value));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}

		public Dictionary<string, string> headers {
			get {
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}
	}
}
