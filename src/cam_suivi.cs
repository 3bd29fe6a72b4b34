using UnityEngine;

public class cam_suivi : MonoBehaviour {
	
	public Camera camera1;
	public GameObject helicopter;

	// Update is called once per frame
	void Update () {
		// Fixed offset with no rotation, so the view does not turn with the craft.
		camera1.transform.position = helicopter.transform.position + new Vector3(5f, 5f, 0f);
	}
}
