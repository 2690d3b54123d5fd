using System;
using UnityEngine;

/// <summary>
/// The engine's part for the game's first scene: the objects Komunikacija and the scene's scripts look up
/// or are handed, made as the scene would hold them and switched on together.
/// </summary>
public static class PrvaScena {

	public static Komunikacija Napravi() {
		GameObject komunikacija = new GameObject("Komunikacija");
		komunikacija.SetActive(false);
		Komunikacija k = komunikacija.AddComponent<Komunikacija>();
		komunikacija.AddComponent<ForcedUpdateHelper>();
		komunikacija.AddComponent<jsonTest>().gameName = "ChristmasPet";

		k.xmlObjekat = new GameObject("xmlObjekat");
		k.xmlObjekat.SetActive(false);
		k.xmlObjekat.AddComponent<XmlParserController>();

		k.loader = new GameObject("loader");
		k.loader.SetActive(false);
		LoaderGlavna loader = k.loader.AddComponent<LoaderGlavna>();
		loader.loader_bar = new GameObject("loader_bar").transform;
		loader.loader_bar.SetParent(k.loader.transform);
		loader.logoi = new GameObject[5];
		for (int i = 0; i < loader.logoi.Length; i++) {
			loader.logoi[i] = new GameObject("logo" + i);
			loader.logoi[i].transform.SetParent(k.loader.transform);
		}

		k.mikrofonEkran = new GameObject("mikrofonEkran");
		k.mikrofonEkran.SetActive(false);

		GameObject saveGame = new GameObject("SaveGame");
		saveGame.SetActive(false);
		saveGame.AddComponent<SaveLoadControll>();
		GameObject googlePlay = new GameObject("GooglePlay");
		googlePlay.SetActive(false);
		k.saljiSkor = googlePlay.AddComponent<GPlaySkripta>();
		k.saljiSkor.kom = k;

		komunikacija.SetActive(true);
		saveGame.SetActive(true);
		googlePlay.SetActive(true);
		return k;
	}
}

public static class Program {

	/// <summary>
	/// Starts the game from its first scene and runs frames until it asks for its next scene (at most a
	/// minute of game time). The data folder is GAME_DATA_PATH's: a second run on it is a returning player.
	/// </summary>
	public static int Main() {
		PrvaScena.Napravi();
		for (int i = 0; i < 1800 && Engine.RequestedScenes.Count == 0; i++) {
			Engine.RunFrame();
		}
		Engine.RunFrame();
		Engine.ApplicationQuit();

		Console.WriteLine("Host calls:");
		foreach (AndroidJavaObject.Poziv poziv in AndroidJavaObject.Pozivi) {
			Console.WriteLine("  " + poziv.Method + "(" + string.Join(", ", poziv.Args) + ")");
		}
		Console.WriteLine("Language: " + PlayerPrefs.GetString("jezik"));
		Console.WriteLine("Session: " + PlayerPrefs.GetInt("Sesija"));
		Console.WriteLine("Coins: " + CoinsDiamondsController.VratiBrojCoina());
		Console.WriteLine("Scenes asked for: " + string.Join(", ", Engine.RequestedScenes));
		Console.WriteLine("Scene after it: " + MedjuScenaLoader.sceneForLoadMedjuscena);
		Console.WriteLine("Data folder: " + Application.persistentDataPath);
		return 0;
	}
}
