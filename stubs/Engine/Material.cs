// Stand-in for UnityEngine.Material and Shader (Unity engine): colours, textures, texture offsets and
// scales kept by property name; the shader is only a name. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {
	public class Shader : Object {
	}

	public class Material : Object {
		const string glavnaTekstura = "_MainTex";

		readonly Dictionary<string, Color> boje;
		readonly Dictionary<string, Texture> teksture;
		readonly Dictionary<string, Vector2> pomeraji;
		readonly Dictionary<string, Vector2> razmere;

		public Material() {
			boje = new Dictionary<string, Color>();
			teksture = new Dictionary<string, Texture>();
			pomeraji = new Dictionary<string, Vector2>();
			razmere = new Dictionary<string, Vector2>();
			shader = new Shader();
			shader.name = "Standard";
			boje["_Color"] = Color.white;
		}

		// A renderer's own instance of a material it shares, named as Unity names one.
		internal Material(Material izvor) {
			name = izvor.name + " (Instance)";
			shader = izvor.shader;
			boje = new Dictionary<string, Color>(izvor.boje);
			teksture = new Dictionary<string, Texture>(izvor.teksture);
			pomeraji = new Dictionary<string, Vector2>(izvor.pomeraji);
			razmere = new Dictionary<string, Vector2>(izvor.razmere);
		}

		public Shader shader { get; set; }

		public Color color {
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture {
			get {
				Texture tekstura;
				return teksture.TryGetValue(glavnaTekstura, out tekstura) ? tekstura : null;
			}
			set { SetTexture(glavnaTekstura, value); }
		}

		public Vector2 mainTextureScale {
			get {
				Vector2 razmera;
				return razmere.TryGetValue(glavnaTekstura, out razmera) ? razmera : new Vector2(1f, 1f);
			}
			set { SetTextureScale(glavnaTekstura, value); }
		}

		// A colour never set reads as (0, 0, 0, 0), as Unity answers for a property the material lacks.
		public Color GetColor(string name) {
			Color boja;
			return boje.TryGetValue(name, out boja) ? boja : new Color(0f, 0f, 0f, 0f);
		}

		public void SetColor(string name, Color value) {
			boje[name] = value;
		}

		public void SetTexture(string name, Texture value) {
			teksture[name] = value;
		}

		public void SetTextureOffset(string name, Vector2 value) {
			pomeraji[name] = value;
		}

		public void SetTextureScale(string name, Vector2 value) {
			razmere[name] = value;
		}
	}
}
