/*
 * Formats a ulong count as text, with a literal dot before the last three digits shown and a K, M,
 * B, T, P or E suffix for the largest unit whose count reaches digitsSpace; every result ends with
 * a space.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsFormatter : MonoBehaviour {

	readonly ulong THOUSAND = 1000;
	readonly ulong MILLION = 1000000;
	readonly ulong BILLION = 1000000000;//1000 M | 0,001 G
	readonly ulong TRILLION = 1000000000000;//1000 G | 0.001 T
	readonly ulong QUADRILLION = 1000000000000000; //1000 T | 0.001 P
	readonly ulong QUINTILLION = 1000000000000000000;//1000 P | 0.001 E


	public static PointsFormatter instance = null;

	
	// Always active
	void Awake () {
		// The first instance to wake becomes the shared one, and any later copy destroys its own
		// GameObject.
		if(instance == null) {
			instance = this;
		} else if(instance != this) {
			Destroy(gameObject);
		}
			
		
		DontDestroyOnLoad(gameObject);
	}


	//0001 will be 1000, 0002 will be 2000, and none of those 000X thousend will be (...)
	public string FormatToString(ulong number, ulong digitsSpace = 1000) {
		ulong beforeComa = 0;
		
		
		// Dividing first keeps this test inside ulong range, since QUINTILLION × 1000 would exceed
		// it.
		if(number / QUINTILLION >= digitsSpace) { 
			beforeComa 		= number / QUINTILLION;

			return beforeComa.ToString("#'.'##0") + "E ";
		}
		if(number >= QUADRILLION * digitsSpace) { 
			beforeComa 		= number / QUADRILLION;

			return beforeComa.ToString("#'.'##0") + "P ";
		}

		if(number >= TRILLION * digitsSpace) { 
			beforeComa 		= number / TRILLION;
			
			return beforeComa.ToString("#'.'##0") + "T ";
		} 

		if(number >= BILLION * digitsSpace) { 
			beforeComa 		= number / BILLION;
			
			return beforeComa.ToString("#'.'##0") + "B ";
		} 
		if(number >= MILLION * digitsSpace) { 
			beforeComa 		= number / MILLION;
			
			return beforeComa.ToString("#'.'##0") + "M ";
		} 
		
		// With the default digitsSpace, 1500000 reaches 10^6 and becomes 1500 thousands, printed
		// as "1.500K ".
		if(number >= THOUSAND * digitsSpace) {  // above 999 999 
			beforeComa 		= number / THOUSAND;

			return beforeComa.ToString("#'.'##0") + "K ";
		}
		
		// With the default digitsSpace, numbers from 1000 to 999999 print in full with the dot,
		// e.g. "999.999 ".
		if(number >= THOUSAND) {				// above 1000
			return number.ToString("#'.'##0") + " ";
		}
			
		return number.ToString("###0") + " ";
		
	}

}
