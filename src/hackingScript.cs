/*
 * Runs a coding puzzle window for hackedObject. Start freezes the player, picks a mode from the
 * target's name and hack state, and fills the editable field and the read-only field with matching
 * code text. Update keeps input on the editable field. compileButton calls hackCheck, which
 * compares the edited text with one exact answer per mode and spawns a success or fail object at
 * the centre of the view. After a correct answer, hackingComplete marks that mode's named targets
 * as hacked, restores the player's speed and destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class hackingScript : MonoBehaviour
{
	/// <summary>
	/// Must be set before Start runs; its name selects the mode, and it must carry the component
	/// that mode reads.
	/// </summary>
	public GameObject hackedObject;

	private GameObject viewCode, editCode;
	private GameObject player;
	private string templateText;
	public GameObject success, fail;

	/// <summary>
	/// Stays 0 when no name matches or the target is already hacked; hackCheck then does nothing
	/// and the window stays open.
	/// </summary>
	private int mode = 0;

	//Modes:
	//1 = skeleton
	//2 = ghosts
	//3 = moveableBlock

	void Start()
	{
		player = universalFunctions.universalObjectSearch("player");
		// The player stays frozen until hackingComplete sets the speed back to 20.
		player.GetComponent<playerControl>().speed = 0f;
		viewCode = universalFunctions.universalObjectSearch("viewCode");
		editCode = universalFunctions.universalObjectSearch("editCode");
		// The mode checks are separate ifs, so a name that contains more than one keyword ends up
		// in the last matching mode.
		if (hackedObject.name.Contains("skeleton") && !hackedObject.GetComponent<skeleton>().isHacked) {
			mode = 1;
			editCode.GetComponent<InputField>().text = "public class sword {\nvoid arrayMaker(){\n\tstring[] newArray;\n\n\tskeleton.vulnChecker(newArray);\n}\n}";
			// templateText keeps the starting template.
			templateText = editCode.GetComponent<InputField>().text;
			// Selecting the field and moving the caret to the start without a selection lets
			// typing begin at the top of the template.
			editCode.GetComponent<InputField>().Select();
			editCode.GetComponent<InputField>().MoveTextStart(false);
			viewCode.GetComponent<InputField>().text =
			"public class skeleton {\nbool isVulnerable = false;\n\nvoid vulnChecker(string[] foobar){\n\t//in an array of size 100:\n\t//checks if multiples of 3 = \"foo\"\n\t//multiples of 5=\"bar\"\n\t//multiples of 5 have priority\n\t" +
						"if(arrayChecker(foobar) == true){\n\tisVulnerable = true;\n\t}\n}\n}";
		}

		// Ghost mode shows five numbers in the read-only text and asks for their average.
		if (hackedObject.name.Contains("ghosts") && !hackedObject.GetComponent<ghost>().isHacked) {
			mode = 2;
			editCode.GetComponent<InputField>().text = "public class sword {\nvoid averageNumberCalc(){\n\t//calculate the average of\n\t//all given numbers\n\t" +
														"int avg = 0;\n\tghost.vulnChecker(avg);\n}\n}";
			templateText = editCode.GetComponent<InputField>().text;
			editCode.GetComponent<InputField>().Select();
			editCode.GetComponent<InputField>().MoveTextStart(false);
			viewCode.GetComponent<InputField>().text = "public class ghost {\nbool isVulnerable = false;\nint[] givenNums = {5,7,3,4,1};\n\nvoid vulnChecker(int x){\n\t//checks to see if it is"
														+ " the average\n\tif(avgChecker(x) == true){\n\tisVulnerable = true;\n\t}\n}\n}";
		}

		// Block mode shows the player's movement code as the example that the block code is meant
		// to mirror.
		if (hackedObject.name.Contains("moveableBlock") && !hackedObject.GetComponent<moveBlock>().isHacked) {
			mode = 3;
			editCode.GetComponent<InputField>().text = "public class block {\nPosition currentPos;\nObject block;\nfloat speed = 10f;\nvoid blockMover(){\n\t//move the block\n}\n}";
			templateText = editCode.GetComponent<InputField>().text;
			editCode.GetComponent<InputField>().Select();
			editCode.GetComponent<InputField>().MoveTextStart(false);
			viewCode.GetComponent<InputField>().text = "public class player {\nPosition currentPos;\nObject player;\nfloat speed = 10f;\nvoid playerMover(){\n\t//finds new position for playerm" +
														"\n\tPosition newPos = currentPos + ArrowKeyDirection();\n\t//moves the player\n\tplayer.Move(newPos * speed);\n}\n" +
														"void OnContact(Object objTouched){\n\tif(objTouched == block){\n\tblock.blockMover();\n\t}\n}\n}";
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Re-selects the edit field and simulates a click on it every frame, so keyboard input
		// keeps going there after clicks elsewhere, such as on the compile button.
		EventSystem.current.SetSelectedGameObject(editCode, null);
		editCode.GetComponent<InputField>().OnPointerClick(new PointerEventData(EventSystem.current));

		// While the field has no focus, the caret is put back at the start on every frame.
		if (!editCode.GetComponent<InputField>().isFocused) {
			editCode.GetComponent<InputField>().MoveTextStart(false);
		}
	}

	/// <summary>
	/// Called from compileButton when it is clicked. The text is compared with ==, so any extra
	/// space, tab or line break counts as a fail.
	/// </summary>
	public void hackCheck() {
		if (mode == 1) {
			// The expected answer includes every tab and newline exactly as written here.
			if (editCode.GetComponent<InputField>().text == "public class sword {\nvoid arrayMaker(){\n\tstring[] newArray;\n\tfor(int i=0; i<100; i++){\n\tif(i%5){newArray[i]=\"bar\";}\n\telse if" +
															"(i%3){newArray[i]=\"foo\";}\n\t}\n\tskeleton.vulnChecker(newArray);\n}\n}") {
				// Viewport point (0.5, 0.5) is the centre of the screen, and z 1 places the
				// feedback object one unit in front of the main camera.
				Instantiate(success, Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1f)), Quaternion.identity);
				hackingComplete();
			}
			else {
				Instantiate(fail, Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1f)), Quaternion.identity);
			}
		}

		if (mode == 2) {
			// For the numbers 5, 7, 3, 4 and 1 shown in the view, this answer's loop sums to 20
			// and divides by 5, giving 4.
			if (editCode.GetComponent<InputField>().text == "public class sword {\nvoid averageNumberCalc(){\n\t//calculate the average of\n\t//all given numbers\n\t" +
															"int avg = 0;\n\tfor(int i=0; i<ghost.givenNums.length; i++){\n\tavg += ghost.givenNums[i];\n\t}" +
															"\n\tavg = avg/ghost.givenNums.length;\n\tghost.vulnChecker(avg);\n}\n}") {
				Instantiate(success, Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1f)), Quaternion.identity);
				hackingComplete();
			}
			else {
				Instantiate(fail, Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1f)), Quaternion.identity);
			}
		}

		if (mode == 3) {
			// The answer moves the block by currentPos minus the player's position, which points
			// away from the player.
			if (editCode.GetComponent<InputField>().text == "public class block {\nPosition currentPos;\nObject block;\nfloat speed = 10f;" +
															"\nvoid blockMover(){\n\t//move the block\n\tPosition newPos = -1*(player.currentPos - currentPos);" +
															"\n\tblock.Move(newPos * speed);\n}\n}") {
				Instantiate(success, Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1f)), Quaternion.identity);
				hackingComplete();
			}
			else {
				Instantiate(fail, Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1f)), Quaternion.identity);
			}
		}
	}

	/// <summary>
	/// Runs only after a correct answer. Targets are looked up by their exact scene names, so each
	/// named object must exist.
	/// </summary>
	private void hackingComplete() {
		if (mode == 1) {
			universalFunctions.universalObjectSearch("skeleton (0)").GetComponent<skeleton>().isHacked = true;
			universalFunctions.universalObjectSearch("skeleton (1)").GetComponent<skeleton>().isHacked = true;
			universalFunctions.universalObjectSearch("skeleton (2)").GetComponent<skeleton>().isHacked = true;
			universalFunctions.universalObjectSearch("skeleton (3)").GetComponent<skeleton>().isHacked = true;
		}

		if (mode == 2) {
			// Only the objects named ghosts1 and ghosts2 are marked as hacked.
			universalFunctions.universalObjectSearch("ghosts1").GetComponent<ghost>().isHacked = true;
			universalFunctions.universalObjectSearch("ghosts2").GetComponent<ghost>().isHacked = true;
		}

		if (mode == 3) {
			universalFunctions.universalObjectSearch("moveableBlock (1)").GetComponent<moveBlock>().isHacked = true;
			universalFunctions.universalObjectSearch("moveableBlock (2)").GetComponent<moveBlock>().isHacked = true;
			universalFunctions.universalObjectSearch("moveableBlock (3)").GetComponent<moveBlock>().isHacked = true;
			universalFunctions.universalObjectSearch("moveableBlock (4)").GetComponent<moveBlock>().isHacked = true;
			universalFunctions.universalObjectSearch("moveableBlock (5)").GetComponent<moveBlock>().isHacked = true;
			universalFunctions.universalObjectSearch("moveableBlock (6)").GetComponent<moveBlock>().isHacked = true;
			universalFunctions.universalObjectSearch("moveableBlock (7)").GetComponent<moveBlock>().isHacked = true;
		}
		
		// Restores the player's movement and clears its hacking flag, then destroys this window,
		// which ends its Update loop.
		player.GetComponent<playerControl>().speed = 20f;
		player.GetComponent<playerControl>().hacking = false;
		Destroy(gameObject);
	}
}
