/*
 * Reports the scene that has just loaded as a screen view through the GoogleAnalyticsV3 singleton,
 * once, when this component starts. Start first checks that the singleton exists. It then matches
 * the current scene name against a fixed list and sends one label per known scene.
 */
using UnityEngine;





public class GAInit : MonoBehaviour {

	// Use this for initialization

	void Start () {

		// Unity's bool test on the instance is false when it is null or destroyed, so scenes
		// without the analytics object log nothing.
		if (GoogleAnalyticsV3.instance) {

			// The match is exact and case-sensitive, so a scene named "mainmenu" would fall
			// through unlogged.
			switch (Application.loadedLevelName){

			// The label's casing differs from the scene name here: mainMenu logs as MainMenu.
			case "mainMenu":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - MainMenu");

				break;

			case "CharacterPage":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - CharacterPage");

				break;

			case "CoinPage":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - CoinPage");

				break;

			// From here on, each label is the shared prefix plus the unchanged scene name, e.g.
			// Level1.4 logs as "… - Level1.4".
			case "Level1.1":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.1");

				break;

			case "Level1.2":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.2");

				break;

			case "Level1.3":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.3");

				break;

			case "Level1.4":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.4");

				break;

			case "Level1.5":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.5");

				break;

			case "Level1.6":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.6");

				break;

			case "Level1.7":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.7");

				break;

			case "Level1.8":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.8");

				break;

			case "Level1.9":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Level1.9");

				break;

			case "Stage_Level":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Stage_Level");

				break;

			case "Upgrade_Menu":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - Upgrade_Menu");

				break;

			case "UpgradePage":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - UpgradePage");

				break;

			// There is no default branch, so a scene missing from this list is skipped without
			// logging.
			case "World1":

				GoogleAnalyticsV3.instance.LogScreen ("com.drabera.woodPecker - World1");

				break;

			}
          


		}


	}

}
