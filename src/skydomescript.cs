/*
 * Scrolls the main texture horizontally by scrollSpeed per second of game time.
 */
using UnityEngine;

public class skydomescript : MonoBehaviour {

	public float scrollSpeed = 0.5F;
	
	public virtual void Update () {
        float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset("_MainTex",new Vector2(offset,0));
	
	}
}
