// Stand-ins for the ad SDKs (GameFeat icon ads and offer wall, AdMob banners): they print what
// would be shown and reach no network.
using System;
using UnityEngine;

public class GameFeatManager
{
	static GameFeatManager _instance = new GameFeatManager ();

	public bool _isQuitPopup;

	public static GameFeatManager GetInstance () { return _instance; }
	public void AddIconForIPhone () { Console.WriteLine ("[ad] GameFeat icons added"); }
	public void visibleIconAd () { Console.WriteLine ("[ad] GameFeat icon ads shown"); }
	public void invisibleIconAd () { Console.WriteLine ("[ad] GameFeat icon ads hidden"); }
	public void loadGF () { Console.WriteLine ("[ad] GameFeat offer wall shown"); }
}

public class AdMobManager : MonoBehaviour
{
	// Set while one is in the scene: a destroyed one compares equal to null.
	public static AdMobManager instance { get; private set; }

	void Awake () { instance = this; }
	public void refresh () { Console.WriteLine ("[ad] AdMob banner refreshed"); }
	public void show () { Console.WriteLine ("[ad] AdMob banner shown"); }
}
