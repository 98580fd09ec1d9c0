using UnityEngine;

/// <summary>
/// Has no behaviour yet; it only exists as a component.
/// </summary>
public class EarnedAchievPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
