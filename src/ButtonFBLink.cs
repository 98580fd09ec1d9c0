/*
 * Button handlers that open outside pages: one fixed social page, plus a rating page and a
 * developer listing chosen by platform. On platforms other than Android and iPhone, the rating and
 * listing buttons do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonFBLink : MonoBehaviour {

	public void ButtonOpenFacebook() {
		Application.OpenURL("https://www.facebook.com/ExampleStudio/");
	}

	public void ButtonRateGame() {
		
		if(Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.tapyourzoo");
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL("http://itunes.apple.com/app/idYOUR_APP_ID");
		}
		
	}
	 public void ButtonOtherGames(){
		 
		if(Application.platform == RuntimePlatform.Android)
		{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		Application.OpenURL("https://itunes.apple.com/us/developer/example-studio/idYOUR_DEVELOPER_ID");
		}
		
	 }
}
