using UnityEngine;
using System.Collections;

[System.Serializable]
public class strictTests : MonoBehaviour {
	public int testint;
	public string testString = "999";
	
	public int[] testArray = new int[10];
	
	//use list instead of ArrayList for type protection.
	public Boo.Lang.List<string> players = new Boo.Lang.List<string>();
	
	public void Start() {
		testArray[0] = 40;
		testArray[1] = 50;
		testArray[2] = 60;
		testArray[3] = 70;
		testArray[4] = 80;
		// Elements 6 to 9 keep their default 0.
		testArray[5] = 90;
		
		// "999" parses to the int 999.
		testint = UnityScript.Lang.UnityBuiltins.parseInt(testString);

	}
	
	//Array can have multiple datatypes. use this for dynamic python like arrays:
	public UnityScript.Lang.Array javArray;
	
	/// <summary>
	/// Prints each element, whatever its type.
	/// </summary>
	public void DynamicTest(UnityScript.Lang.Array ar) {
	for (int i = 0; i < ar.length; ++i) {
		print(ar[i]);
	}
	}
}
