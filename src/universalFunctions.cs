using UnityEngine;

/// <summary>
/// Lookup by name for objects created at runtime.
/// </summary>
public class universalFunctions : MonoBehaviour {
    //so that the player can find an item they instantiated without searching by tag
    //because something weird happens when you try to search by tag for instantiated objects
	static public GameObject universalObjectSearch(string obj_name)
    {
        // Scans every loaded object on each call, so cost grows with the scene. The order of the
        // results is not guaranteed.
        GameObject[] obj_array = (GameObject[])FindObjectsOfType(typeof(GameObject));
        for (int i = 0; i < obj_array.Length; i++)
        {
            // This is a substring match, so the first object whose name contains the text wins,
            // including "(Clone)" copies.
            if (obj_array[i].name.Contains(obj_name))
            {
                return obj_array[i];
            }
        }
        return null;
    }
}
