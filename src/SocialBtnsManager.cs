/*
 * Opens one of four web addresses through Application.OpenURL, with one public method per field.
 * The addresses are plain strings that can be set in the inspector.
 */
using UnityEngine;

public class SocialBtnsManager : MonoBehaviour
{

	public string ixrerenUrl = "http://www.samplestudio.example/";
	public string youTubeUrl = "https://www.youtube.com/samplestudio";
	public string twitterUrl = "https://twitter.com/SampleStudio";
	public string facebookUrl= "https://www.facebook.com/samplestudio";	

	public void OpenYouTubeUrl(){
		Application.OpenURL(youTubeUrl);
	}

	public void OpenTwitterUrl(){
		Application.OpenURL(twitterUrl);
	}

	public void OpenFacebookUrl(){
		Application.OpenURL(facebookUrl);
	}

	public void OpenIxrerenUrl(){
		Application.OpenURL(ixrerenUrl);
	}
}
