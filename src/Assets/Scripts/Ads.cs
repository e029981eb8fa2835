/*
 * Shows a Unity Ads advert when showAd is called, either after a time gap or on every Nth call.
 * Events calls showAd on each game over.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {


	public enum AdShowMode{
		SECONDS,
		TIMECALLED
	}

	private int timesCalled;
	private float time;

	/// <summary>
	/// Holds its default value, SECONDS, so the time-based rule applies.
	/// </summary>
	private AdShowMode adShowMode;
	private int timesToCallToShowAds = 10;
	private int secondsToWaitToShowTheAd = 60; //60s -> 1minute


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Time only builds up while no ad is on screen, so the 60-second gap counts play time
		// between ads.
		if (Advertisement.isShowing == false){
			incrementSeconds();
		}

	}

	public void showAd(){
	
		if (adShowMode == AdShowMode.SECONDS && time>=secondsToWaitToShowTheAd && Advertisement.IsReady()) {
			reset();
			Advertisement.Show ();
		} 


		if (adShowMode == AdShowMode.TIMECALLED) {
			timesCalled ++;
			if(timesCalled >= timesToCallToShowAds && Advertisement.IsReady()){
				reset();
				Advertisement.Show();
			}
		}
	}

	private void incrementSeconds(){
		time += Time.deltaTime;
	}
	private void reset(){
		timesCalled = 0;
		time = 0;

	}

}
