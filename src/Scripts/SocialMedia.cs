/*
 * Chooses which leaderboard button to show by runtime platform, and on iPhone only signs the local
 * user in to the social platform. A successful sign-in loads achievements and then reports full
 * progress on one achievement, logging each result.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class SocialMedia : MonoBehaviour {
	public GameObject appleGameCenterButton;
	public GameObject googlePlayGameButton;
	
	public virtual void Start () {
		if ( Application.platform == RuntimePlatform.Android ) {	
			print( "The device is an Android" );
			appleGameCenterButton.SetActive ( false );
			googlePlayGameButton.SetActive ( true);
		}
		else if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			Social.localUser.Authenticate( ProcessAuthentication);
			// Only the iPhone path sets GameScript.showHighscoresButton.
			GameScript.showHighscoresButton = true;
			print( "The device is an iPhone" );
			appleGameCenterButton.SetActive ( true);
			googlePlayGameButton.SetActive ( false );
		}
		else if ( Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer ) {
			print( "The device is a Mac running OS X" );
			appleGameCenterButton.SetActive ( false );
			googlePlayGameButton.SetActive ( false );
		}
		else {
			print( "Cannot detect host computer type" );
			appleGameCenterButton.SetActive ( false );
			googlePlayGameButton.SetActive ( false );
		}
	}
	
	public virtual void ProcessAuthentication (bool success) {
		if ( success ) {
			Debug.Log( "Authenticated, checking achievements" );
			Social.LoadAchievements( ProcessLoadedAchievements);
		}
		else Debug.Log( "Failed to authenticate" );
	}
	
	public virtual void ProcessLoadedAchievements (IAchievement[] achievements) {
		// An empty array is only logged; the progress report below still runs.
		if ( achievements.Length == 0 ) Debug.Log( "Error: no achievements found");
		else Debug.Log( "Got " + achievements.Length + " achievements" );
		// A progress of 100.0 marks the achievement complete.
		Social.ReportProgress("Achievement01", 100.0, delegate( bool result) {
			if ( result ) Debug.Log( "Successfully reported achievement progress" );
			else Debug.Log( "Failed to report achievement" );
		});
	}
}
