using UnityEngine;

public class AnimationDestroy : MonoBehaviour
{
	public float delay = 0f;
	// Start is called before the first frame update
	void Start()
	{
		// Lifetime is the length of layer 0's current state as read at Start, plus the extra
		// delay.
		Destroy(gameObject, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + delay);
	}
}
