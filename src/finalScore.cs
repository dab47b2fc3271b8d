/*
 * Builds the stage-select screen from saved progress. Awake finds the seventeen stage buttons for
 * stages 2 to 18 and hides them all. Start then reads one PlayerPrefs flag per stage, and each
 * flag equal to 1 reveals that stage. Revealing a stage means playing the attached sound,
 * disabling its overlay image and showing its button. The flags run Level1.2 to Level1.9 and then
 * Level2.1 to Level2.9, mapped in order to UnlockImages 0 to 16 and to ButtonStage2 through
 * ButtonStage18.
 */
using UnityEngine;
using UnityEngine.UI;

public class finalScore : MonoBehaviour {
	/// <summary>
	/// Needs at least 17 entries in inspector order. Entry k covers ButtonStage(k + 2): for
	/// example, entry 8 covers ButtonStage10.
	/// </summary>
	public Image[] UnlockImages;
	GameObject buttonLevel2, buttonLevel3, buttonLevel4, buttonLevel5, buttonLevel6, buttonLevel7, buttonLevel8, buttonLevel9, buttonLevel10, buttonLevel11, buttonLevel12, buttonLevel13, buttonLevel14, buttonLevel15, buttonLevel16, buttonLevel17, buttonLevel18;

	void Awake () {	
		// Find only sees active objects, so every button must be active in the scene when Awake
		// runs, or the SetActive calls below throw.
		buttonLevel2        		= GameObject.Find ("ButtonStage2");
		buttonLevel3        		= GameObject.Find ("ButtonStage3");
		buttonLevel4        		= GameObject.Find ("ButtonStage4");
		buttonLevel5        		= GameObject.Find ("ButtonStage5");
		buttonLevel6        		= GameObject.Find ("ButtonStage6");
		buttonLevel7        		= GameObject.Find ("ButtonStage7");
		buttonLevel8        		= GameObject.Find ("ButtonStage8");
		buttonLevel9        		= GameObject.Find ("ButtonStage9");
		buttonLevel10       		= GameObject.Find ("ButtonStage10");
		buttonLevel11       		= GameObject.Find ("ButtonStage11");	
		buttonLevel12       		= GameObject.Find ("ButtonStage12");
		buttonLevel13       		= GameObject.Find ("ButtonStage13");
		buttonLevel14       		= GameObject.Find ("ButtonStage14");
		buttonLevel15       		= GameObject.Find ("ButtonStage15");
		buttonLevel16       		= GameObject.Find ("ButtonStage16");
		buttonLevel17       		= GameObject.Find ("ButtonStage17");
		buttonLevel18       		= GameObject.Find ("ButtonStage18");


		// All buttons start hidden, so a stage with no saved flag stays locked.
		buttonLevel2.SetActive(false);
		buttonLevel3.SetActive(false);
		buttonLevel4.SetActive(false);
		buttonLevel5.SetActive(false);
		buttonLevel6.SetActive(false);
		buttonLevel7.SetActive(false);
		buttonLevel8.SetActive(false);
		buttonLevel9.SetActive(false);
		buttonLevel10.SetActive(false);
		buttonLevel11.SetActive(false);
		buttonLevel12.SetActive(false);
		buttonLevel13.SetActive(false);
		buttonLevel14.SetActive(false);
		buttonLevel15.SetActive(false);
		buttonLevel16.SetActive(false);
		buttonLevel17.SetActive(false);
		buttonLevel18.SetActive(false);
	}
	void Start () {
			// GetInt returns 0 for a missing key, so only an explicit 1 counts as unlocked.
			if (PlayerPrefs.GetInt("Level1.2")==1){
				// Play restarts the same clip for each unlocked stage. With several unlocks, the
				// sound starts once more per stage, all within this one Start call.
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[0]);
				buttonLevel2.SetActive(true);
				
			}	
			if (PlayerPrefs.GetInt("Level1.3")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[1]);
				buttonLevel3.SetActive(true);
			}
			
			if (PlayerPrefs.GetInt("Level1.4")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[2]);
				buttonLevel4.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level1.5")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[3]);
				buttonLevel5.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level1.6")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[4]);
				buttonLevel6.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level1.7")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[5]);
				buttonLevel7.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level1.8")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[6]);
				buttonLevel8.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level1.9")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[7]);
				buttonLevel9.SetActive(true);
			}
			// The numbering moves to the second world here: Level2.1 maps to image index 8 and
			// button 10, one step after Level1.9 maps to index 7 and button 9.
			if (PlayerPrefs.GetInt("Level2.1")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[8]);
				buttonLevel10.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level2.2")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[9]);
				buttonLevel11.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level2.3")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[10]);
				buttonLevel12.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level2.4")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[11]);
				buttonLevel13.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level2.5")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[12]);
				buttonLevel14.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level2.6")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[13]);
				buttonLevel15.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level2.7")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[14]);
				buttonLevel16.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level2.8")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[15]);
				buttonLevel17.SetActive(true);
			}
			// This is the last flag: Level2.9 maps to image index 16 and ButtonStage18.
			if (PlayerPrefs.GetInt("Level2.9")==1){
				GetComponent<AudioSource>().Play();
				Unlock(UnlockImages[16]);
				buttonLevel18.SetActive(true);
			}
			

			
			
	}



		/// <summary>
		/// Only the Image component is disabled, so its GameObject and any children stay active.
		/// </summary>
		void Unlock(Image UnlockScene)
		{
			UnlockScene.enabled = false;
		}
}
