/*
 * Loads each decor element's saved state from PlayerPrefs when the object wakes, copies the
 * elements into a static list shared by all instances, and then activates the scene root. A state
 * is stored as an int under a fixed prefix followed by the element's UniqueElementIdentifier.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneObjectManager_script : MonoBehaviour
{
    public enum RoomType
    {
        MainRoom,
        KitchenRoom,
        BathRoom,
        BedRoom
    }

    #region Classes
    [System.Serializable]
    public class DecorElement
    {
        #region The constant that is used for PlayerPrefs
        private const string elementPrefsKeyPrefix = "DecorElementState";
        #endregion Constant that is used for PlayerPrefs

        public RoomType roomType;
        public ElementState elementState;
        public int elementPriceInCoins;
        public int UniqueElementIdentifier;
        public GameObject goReference;

        public void SetElementCurrentState()
        {
            // Reads the int stored under the prefix plus the identifier, so identifier 7 reads
            // "DecorElementState7". An element that was never saved gets SpecialUndefinedState.
            elementState = (ElementState)PlayerPrefs.GetInt(elementPrefsKeyPrefix + UniqueElementIdentifier.ToString(), (int)ElementState.SpecialUndefinedState);
        }

        public void SetElementNewState(ElementState newState)
        {
            // Writes PlayerPrefs only. The elementState field keeps its old value until
            // SetElementCurrentState reads the key again.
            PlayerPrefs.SetInt(elementPrefsKeyPrefix + UniqueElementIdentifier, (int)newState);
        }
    }


    public enum ElementState
    {
        PremiumElement,
        ElementInSale,
        ElementBought,
        SpecialUndefinedState
    }
    #endregion Classes

    public List<DecorElement> listaDekorElemenata;
    public GameObject WholeSceneParrent;

    public static List<DecorElement> listaDekorElemenataStaticka = new List<DecorElement>();

    public void Awake()
    {
        ConectAllObjects();
        StartTheScene();
    }

    void ConectAllObjects()
    {

    }

    void StartTheScene()
    {
        listaDekorElemenataStaticka.Clear();
        for (int i = 0; i < listaDekorElemenata.Count; i++)
        {
            listaDekorElemenata[i].SetElementCurrentState();
            // The static list is cleared above, so each Awake holds only this scene's
            // elements.
            listaDekorElemenataStaticka.Add(listaDekorElemenata[i]);
        }

        listaDekorElemenataStaticka[1].SetElementNewState(ElementState.ElementBought);
        // The root is activated last, so any code under it that runs on activation finds the
        // states already loaded in the static list.
        WholeSceneParrent.SetActive(true);
    }
}
