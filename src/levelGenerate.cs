/*
 * Builds the level once at scene start. It spawns the player, places three dungeon prefabs in a
 * shuffled order at the top, left and bottom, then spawns the camera, the health bar pieces and a
 * key at one of three randomly chosen spawners. The slot that dungeon3 lands in is passed to four
 * skeletons as dunPos, and the generator destroys itself when it is done.
 */
using UnityEngine;

public class levelGenerate : MonoBehaviour
{
	public Camera MainCamera;
	public GameObject player, skeleton;
	public GameObject dungeon1, dungeon2, dungeon3, key;
	private string keySpawn;
	public GameObject hpBKG, hpBar;
	private int dun3Pos = 0;
	// Start is called before the first frame update
	void Start()
	{
		// The prefab is named first so its clone is named "player(Clone)", which the Contains
		// checks in other scripts still match.
		player.name = "player";
		Instantiate(player, new Vector3(0f, -5f, 1f), Quaternion.identity);
		// Must run before the key lookup below, because it sets keySpawn and dun3Pos.
		dungeonSpawner();
		MainCamera.name = "MainCamera";
		Instantiate(MainCamera, new Vector3(0f, -5f, -10f), Quaternion.identity);
		hpBKG.name = "hpBKG"; hpBar.name = "hpBar";
		Instantiate(hpBKG, new Vector3(0f, 0f, -10f), Quaternion.identity);
		Instantiate(hpBar, new Vector3(0f, 0f, -10f), Quaternion.identity);
		// Looks up the chosen spawner by name and places the key at its position.
		Vector3 keyPos = universalFunctions.universalObjectSearch(keySpawn).transform.position;
		key.name = "key";
		Instantiate(key, keyPos, Quaternion.identity);
		// dun3Pos is 1, 2 or 3 for the top, left or bottom slot; each of the three dungeons takes
		// one slot, so it is always set by this point.
		universalFunctions.universalObjectSearch("skeleton (0)").GetComponent<skeleton>().dunPos = dun3Pos;
		universalFunctions.universalObjectSearch("skeleton (1)").GetComponent<skeleton>().dunPos = dun3Pos;
		universalFunctions.universalObjectSearch("skeleton (2)").GetComponent<skeleton>().dunPos = dun3Pos;
		universalFunctions.universalObjectSearch("skeleton (3)").GetComponent<skeleton>().dunPos = dun3Pos;
		// Destroys only this generator; the spawned clones remain in the scene.
		Destroy(gameObject);
	}

    // Update is called once per frame
	void Update()
	{
		
	}

	void dungeonSpawner() {
		dungeon1.name = "dungeon1";
		dungeon2.name = "dungeon2";
		dungeon3.name = "dungeon3";
		// The array is shuffled in place; afterwards indexes 0, 1 and 2 stand for the top, left
		// and bottom slots.
		GameObject[] dungeons = {dungeon1, dungeon2, dungeon3};

		
		ShuffleArray<GameObject>(dungeons);
		for (int i = 0; i < dungeons.Length; i++) {
			// Each dungeon uses its own distance from the centre; dungeon3, for example, goes 56
			// units above, 57.7 to the left or 56 below.
			switch (i) {
				case 0: //top
					if (dungeons[i].name.Contains("dungeon1")) {
						Instantiate(dungeon1, new Vector3(0f, 37.6f, 1f), Quaternion.identity);
					}	
					if (dungeons[i].name.Contains("dungeon2")) {
						Instantiate(dungeon2, new Vector3(0f, 46.9f, 1f), Quaternion.identity);
					}
					if (dungeons[i].name.Contains("dungeon3")) {
						Instantiate(dungeon3, new Vector3(0f, 56f, 1f), Quaternion.identity);
						dun3Pos = 1;
					}
					break;
				case 1: //left
					if (dungeons[i].name.Contains("dungeon1")) {
						// The left slot rotates the dungeon 90 degrees about the z axis, and the
						// bottom slot rotates it 180 degrees.
						Instantiate(dungeon1, new Vector3(-39f, 0f, 1f), Quaternion.AngleAxis(90, (Vector3.forward)));
					}	
					if (dungeons[i].name.Contains("dungeon2")) {
						Instantiate(dungeon2, new Vector3(-48.4f, 0f, 1f), Quaternion.AngleAxis(90, (Vector3.forward)));
					}
					if (dungeons[i].name.Contains("dungeon3")) {
						Instantiate(dungeon3, new Vector3(-57.7f, 0f, 1f), Quaternion.AngleAxis(90, Vector3.forward));
						dun3Pos = 2;
					}
					break;
				case 2: //bottom
					if (dungeons[i].name.Contains("dungeon1")) {
						Instantiate(dungeon1, new Vector3(0f, -37.6f, 1f), Quaternion.AngleAxis(180, Vector3.forward));
					}	
					if (dungeons[i].name.Contains("dungeon2")) {
						Instantiate(dungeon2, new Vector3(0f, -46.9f, 1f), Quaternion.AngleAxis(180, Vector3.forward));
					}
					if (dungeons[i].name.Contains("dungeon3")) {
						Instantiate(dungeon3, new Vector3(0f, -56f, 1f), Quaternion.AngleAxis(180, Vector3.forward));
						dun3Pos = 3;
					}
					break;
				default : //Optional
				break;
			}
		}
		// Random.Range with ints excludes the upper bound, so 4 lets each of 1, 2 and 3 occur.
		switch (Random.Range(1, 4)) {
				case 1:
					keySpawn = "keySpawner1";
					break;
				case 2:
					keySpawn = "keySpawner2";
					break;
				case 3:
					keySpawn = "keySpawner3";
					break;
				default:
					break;
			}
	}

	/// <summary>
	/// Shuffles in place by swapping index i with a random index from i to the end. For three
	/// items, i=0 picks from 0 to 2, i=1 picks from 1 to 2, and i=2 can only pick itself.
	/// </summary>
	void ShuffleArray<T>(T[] array) {
		int arrayLength = array.Length;
		for (int i = 0; i < arrayLength; i++) {
			int randomIndex = i + Random.Range(0, arrayLength - i);
			T valueHolder = array[randomIndex];
			array[randomIndex] = array[i];
			array[i] = valueHolder;
		}
	}

}
