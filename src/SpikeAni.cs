/*
 * Shows the spike sprite fully opaque while the spike pit is open and fully transparent otherwise;
 * it starts transparent.
 */
using UnityEngine;

public class SpikeAni : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0f);
    }
	
	// Update is called once per frame
	void Update () {
        if (SpikePitController.pitOpen) {
            gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
        } else {
            gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0f);
        }
	}
}
