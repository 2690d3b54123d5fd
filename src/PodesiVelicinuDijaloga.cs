/*
 * Sizes a dialog frame made of top and bottom caps and two stretched middle pieces, to the height
 * visinaDijaloga. It runs in edit mode too, and reapplies only when the value changes and pomeraj
 * is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PodesiVelicinuDijaloga : MonoBehaviour
{
    public Transform gore;
    public Transform dole;
    public Transform sredinaCrveno;
    public Transform sredinaOkvir;
    public float visinaDijaloga;

    private float prethodnaVisina;

    public bool pomeraj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame

	void Update () {

        if (visinaDijaloga != prethodnaVisina)
        {
            prethodnaVisina = visinaDijaloga;
            // prethodnaVisina updates even when pomeraj is false, so enabling pomeraj later has no
            // effect until the height changes again.
            if (pomeraj)
            {
                PodesiVisinu(visinaDijaloga);
                
            }
        }


     
	}

    public void PodesiVisinu(float visinaDijaloga)
    {
        // Example with height 1.0: top y 0.511, bottom y -0.476, red middle y scale 2.0, frame y
        // scale 2.34.
        gore.localPosition = new Vector3(0.0f, visinaDijaloga - 0.489f, 0.0f);
        dole.localPosition = new Vector3(0.0f, -visinaDijaloga + 0.524f, 0.0f);

        sredinaCrveno.localScale = new Vector3(1.0f, visinaDijaloga * 2.0f, 1.0f);
        sredinaOkvir.localScale = new Vector3(1.0f, visinaDijaloga * 1.340f + 1.0f, 1.0f);

    }
}
