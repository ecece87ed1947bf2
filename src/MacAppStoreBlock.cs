/*
 * Each of the two buttons opens a store page in the browser, blocks the buy button, sets
 * GameInitializing.firstQuit and quits the application.
 */
using UnityEngine;

public class MacAppStoreBlock : MonoBehaviour
{
	public MGUIButton buttonOurGames;
	public MGUIButton buttonBuy;
	void Start ()
	{
		buttonOurGames.eventPushOnButton += mgb =>{
			Application.OpenURL("http://itunes.com/apps/torranex-group/app");
			buttonBuy.BlockButton = true;
			GameInitializing.firstQuit = true;
			Application.Quit();
		};
		
		buttonBuy.eventPushOnButton += mgb =>{
			Application.OpenURL("https://itunes.apple.com/us/app/next-stop/idYOUR_APP_ID?l=ru&ls=1&mt=12");
			buttonBuy.BlockButton = true;
			GameInitializing.firstQuit = true;
			Application.Quit();
		};
	}
}
