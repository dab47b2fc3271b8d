using UnityEngine;

/// <summary>
/// Optional scene helper that can wipe saved settings on start.
/// </summary>
public class ClearData : MonoBehaviour {
	
	public bool clearPref;
	// Use this for initialization
	void Start () {
		
		// When ticked, erases every PlayerPrefs key each time this starts.
		if (clearPref) {
			PlayerPrefs.DeleteAll ();	
		}

		
		
	}
	
  
}
