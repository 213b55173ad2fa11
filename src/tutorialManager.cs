/*
 * Shows a tutorial board with level-specific decals: the board starts hidden, and SetTutorial
 * reveals it and picks a material pair by level number.
 */
using UnityEngine;


[System.Serializable]
public class tutorialManager : MonoBehaviour {

	public GameObject tutorialBoard;
	public GameObject side1Decal;
	public GameObject side2Decal;
	
	public Material lvl1Decal1;
	public Material lvl1Decal2;
	
	public Material lvl2Decal1;
	public Material lvl2Decal2;
	
	private bool flipped = false;
	

	public void Start () {
		tutorialBoard.SetActiveRecursively(false);
	}

	public void SetTutorial (int lvl) {

	// Levels 3 and 4 share the second decal pair, and level 4 also flips the board; any other
	// level leaves the board hidden.
	switch (lvl) {
	case 1:
		tutorialBoard.SetActiveRecursively(true);
		side1Decal.renderer.material = lvl1Decal1;
		side2Decal.renderer.material = lvl1Decal2;
		break;

	case 3:
		tutorialBoard.SetActiveRecursively(true);
		side1Decal.renderer.material = lvl2Decal1;
		side2Decal.renderer.material = lvl2Decal2;
		break;
	
	case 4:
		tutorialBoard.SetActiveRecursively(true);
		side1Decal.renderer.material = lvl2Decal1;
		side2Decal.renderer.material = lvl2Decal2;
		FlipBoard();
		break;

	default:
		print ("no tutorials on this level");
		break;
		}

	}
	
	public void FlipBoard() {
		// The flip runs only once per component, because flipped is never reset.
		if (flipped != true) {
			iTween.RotateTo(tutorialBoard, new Vector3(270, 390, 0), 1);
			flipped = true;
		}
	}
	
}
