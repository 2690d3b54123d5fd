/*
 * Snapshot of one mission's text id, progress and coin reward.
 */
using UnityEngine;

public class ElementiMisije {
   
public string ime_zadatka;
public int xmlBroj;
public bool viseZadataka;
public int brojMisijaKojeTrebaIzvrsiti;
public int brojZavrsenihMisija;
public int brojNovcica;



}
