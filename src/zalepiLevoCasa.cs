/*
 * On enable, moves this object to the x of the screen's left edge as seen by GlavnaKamera. It then
 * stores the brush's world position in the static pocPozCetkice.
 */
using UnityEngine;

public class zalepiLevoCasa : MonoBehaviour
{
    public Camera GlavnaKamera;

    float xPoz;
    public static Vector3 pocPozCetkice;

    public Transform cetkica;

    void OnEnable()
    {
       
        // Converts screen point (0,0), using the object's world z as the depth argument, and keeps
        // only the resulting x.
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, transform.position.z)).x;
        Debug.Log("***********************************");

        Debug.Log("xPoz je " + xPoz + " za objekat : " + gameObject.name);
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);

        // Recorded after the move, so if the brush sits under this object, the stored position
        // includes the shift.
        pocPozCetkice = cetkica.position;
       
    }
}
