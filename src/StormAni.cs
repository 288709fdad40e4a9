/*
 * Shows the storm sprite fully opaque while the storm is active and fully transparent otherwise;
 * it starts transparent.
 */
using UnityEngine;

public class StormAni : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0f);
    }
	
	// Update is called once per frame
	void Update () {
        if (StormController.stormActive) {
            gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
        } else {
            gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0f);
        }
	}
}
