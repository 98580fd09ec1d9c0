using UnityEngine;
using UnityEngine.UI;

public class OnClick : MonoBehaviour {

	public SwipeManager mySwipeManager;

	// This is gameobject that will be instantiate.
	[Space(10)]
	public GameObject 	myObjectToInit;
	GameObject 			myCanvas;

	// Use this for initialization

	void Awake() {
		myCanvas = GameObject.FindGameObjectWithTag( "CanvasOnScreen" );

		if(myObjectToInit == null) {
			Debug.LogError("There is a empty error!");
		}

	}

	void Start () {
		if(myCanvas == null) {
			Debug.LogError( "Cannot find GameObject with tag Canvas." );	
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The right mouse button saves the game data.
		if(Input.GetMouseButtonDown(1)) {
			GameData.instance.saveData();
		}

		if(Input.GetMouseButtonDown(0)) {
			// A left click earns coins only on the center screen, with no option popup open, and
			// below world height 3.8; clicks higher up are ignored.
			if(mySwipeManager.currentScene ==  SwipeManager.Scenes.CENTER ) {
				Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
				
				// Clicked on button that opens new screen.
				if(GameData.instance.isOptionPopupOpen)
					return;

				if(ray.origin.y > 3.8f) return;
				
				InitializeGoldOnScreen();
			}
		}
	}



	// Instantiate gameobject with the value we have.
	public void InitializeGoldOnScreen() {
		// Mouse position
		Vector3 pos =  Camera.main.ScreenToWorldPoint( Input.mousePosition );
	
		// Amount of clicked gold
		BigNumberInterpreter clickValue = TicketZoo.instance.ReturnClickValue(false);
		// The same clickValue is added to gold and shown on the label, so the two always match.
		GameData.instance.myGold += clickValue;

		// 40x means that the label position is scaled 40 times from the mouse click spot.
		GameObject temp = Instantiate( myObjectToInit );
		temp.GetComponent<VisualClickedSettings>().InitNew( clickValue );
		temp.transform.position = new Vector3( pos.x * 40, pos.y * 40, 0);
		// With worldPositionStays false, the position set above becomes the local position under
		// the canvas.
		temp.transform.SetParent( myCanvas.transform, false );

		GameData.instance.totalClicks++;
	}
}
