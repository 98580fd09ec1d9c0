/*
 * Floating label for a click: InitNew sets a random gravity, the font size and "+ " text from
 * GameSettings, then schedules self-destruction after ClickerDestroyTime. Each frame, Update
 * lowers the text alpha by a random rate scaled by frame time.
 */
using UnityEngine;
using UnityEngine.UI;

public class VisualClickedSettings : MonoBehaviour {

	private Rigidbody2D 	myRB;
	private Text			myText;

	void Awake() {
		myRB 	= gameObject.GetComponent<Rigidbody2D>();
		myText 	= gameObject.GetComponent<Text>();
	}

	public void ChangeColor(Color c) {
		this.myText.color = c;
	}

	void Update() {
		Color tempColor = myText.color;
		tempColor.a -= UnityEngine.Random.Range(GameSettings.instance.ClickerFadeSpeed.x, GameSettings.instance.ClickerFadeSpeed.y) * Time.deltaTime;
		myText.color = tempColor;
	}

	public void InitNew(BigNumberInterpreter numb) {
		myRB.gravityScale = UnityEngine.Random.Range(GameSettings.instance.ClickerGravity.x, GameSettings.instance.ClickerGravity.y);
		myText.fontSize = GameSettings.instance.ClickerFontSize;
		// ToString(false) shows amounts below 1000 as whole numbers.
		myText.text = "+ " + numb.ToString(false);

		Invoke("DestroyObject", GameSettings.instance.ClickerDestroyTime);
	}

	void DestroyObject() {
		Destroy(gameObject);
	}
}
