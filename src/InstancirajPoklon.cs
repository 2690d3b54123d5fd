/*
 * Spawns a copy of prefabPoklon at pozicijaPoklon's world position, keeping the prefab's own
 * rotation.
 */
using UnityEngine;

public class InstancirajPoklon : MonoBehaviour 
{
    public GameObject prefabPoklon;
    public Transform pozicijaPoklon;

	public void Instanciraj()
    {
        var novi = Instantiate(prefabPoklon);
        novi.transform.position = pozicijaPoklon.position;
    }
}
