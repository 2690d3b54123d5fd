/*
 * Prepares a 3D room screen. On enable, it logs a screen event through
 * Komunikacija.mainComunication when that exists, stops all sounds, and places the main model and
 * Camera.main using static values from MainSetterController. On disable, it hides the coin object
 * and adds 10 energy through EnergyController.
 */
using UnityEngine;
using System.Collections;

public class SviranjeKlaviraSoba : MonoBehaviour {

    public GameObject novcic;
    public GameObject zvezdiceEfekat;

    private void PodesiModelIKameru() {
        PodesiModel();
        PodesiKameruZaSobu();
    }
    private void PodesiModel() {
        MainModelController.mainModelController.gameObject.SetActive(true);
        // VelicinaPande defaults to 1, and every branch uses the same position. A value of 1 takes
        // the Baby scale, 2 the Todller scale, and 3 to 6 the Kid scale. A value outside 1 to 6
        // leaves position and scale unchanged, but the rotation below is still applied.
        int pom = PlayerPrefs.GetInt("VelicinaPande", 1);
        if (pom == 1) {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMalogPsaGitaraSoba;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleMalogPsaGitaraSobaBaby;
        }
        else if (pom == 2) {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMalogPsaGitaraSoba;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleMalogPsaGitaraSobaTodller;
        }
        else if (pom == 3) {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMalogPsaGitaraSoba;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleMalogPsaGitaraSobaKid;
        }
        else if (pom == 4) {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMalogPsaGitaraSoba;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleMalogPsaGitaraSobaKid;
        }
        else if (pom == 5) {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMalogPsaGitaraSoba;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleMalogPsaGitaraSobaKid;
        }
        else if (pom == 6) {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMalogPsaGitaraSoba;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleMalogPsaGitaraSobaKid;
        }
        Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.RotacijaMalogPsaGitaraSoba;
    }
    private void PodesiKameruZaSobu() {

        // Writes localPosition, so the result depends on Camera.main's parent, while the rotation
        // is set in world space through eulerAngles.
        Camera.main.transform.localPosition = MainSetterController.PozKamereGitaraSobaMaliPas;
        Camera.main.fieldOfView = MainSetterController.fieldOfViewKamereGitaraSobaMaliPas;
        Camera.main.transform.eulerAngles = MainSetterController.RotacijaKamereGitaraSobaMaliPas;
    }
    #region obicnekontrole
    private void OnEnable() {


        StartCoroutine("upaliGitaru");
        if (Komunikacija.mainComunication != null) {
            Komunikacija.mainComunication.LogujFlurryDogadjaj("SviranjeKlaviraEkran");
        }
        SoundController.soundController.ZaustaviSveZvuke();
        // Placement runs on every enable, so a VelicinaPande change made elsewhere applies the
        // next time this screen opens.
        PodesiModelIKameru();

    }

    private void OnDisable() {
        // Stopping by name works because OnEnable started upaliGitaru by name.
        StopCoroutine("upaliGitaru");
        if (novcic != null) novcic.SetActive(false);
        // Adds 10 through DodajEnergijuDnevna on every disable, however long the screen was open.
        EnergyController.energyController.DodajEnergijuDnevna(10);
    }

    private void DodajNovcice() {
        StartCoroutine("DajNovcic", 0.7f);
    }

    IEnumerator DajNovcic(float time) {
        novcic.SetActive(true);
        SoundController.soundController.PustiZvuk(99);
        yield return new WaitForSeconds(time);
        GameObject zvez = Instantiate(zvezdiceEfekat) as GameObject;
        novcic.SetActive(false);
        novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
        CoinsDiamondsController.IzmeniStanjeCoina(5);

    }




    #endregion

    IEnumerator upaliGitaru() {
        yield return new WaitForSeconds(0.4f);
    }
}
