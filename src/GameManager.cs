/*
 * Loads scene index 0 when Escape is pressed or OnClickback runs; only OnClickback calls
 * ShowInterstitial first.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class GameManager : MonoBehaviour {

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape) == true) {
			Application.LoadLevel(0);

		}
	}

	public void OnClickback()
	{
		AdsManager.instance.ShowInterstitial();
		Application.LoadLevel(0);
	}

}
