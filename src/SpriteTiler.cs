/*
 * Replaces a tall sprite with a vertical column of copies of it, built once in Awake, then hides
 * the original renderer.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]

public class SpriteTiler : MonoBehaviour {

	private SpriteRenderer sprite;

	private void Awake () {
		
		sprite = GetComponent<SpriteRenderer>();
		// Dividing world size by local scale gives the sprite's unscaled size, used as the step
		// between tiles. Example: a bounds height of 4 at scale 4 gives a step of 1.
		Vector2 scale = new Vector2(sprite.bounds.size.x / transform.localScale.x, sprite.bounds.size.y / transform.localScale.y);
		GameObject tile = new GameObject();
		SpriteRenderer tileSprite = tile.AddComponent<SpriteRenderer>();
		tile.transform.position=this.transform.position;
        tileSprite.sortingOrder = -2;
		tileSprite.sprite = sprite.sprite;
		GameObject tileClone;

		// The rounded world height sets the tile count: a height of 4 yields the first tile plus
		// clones 1, 2 and 3 steps below it.
		int ylength = Mathf.RoundToInt(sprite.bounds.size.y);
		for(int Y = 1; Y < ylength; Y++) { // first tile doesn't get cloned -> Y = 1
			tileClone = Instantiate(tile);
			tileClone.transform.position = transform.position - new Vector3(0f,scale.y,0f)*Y;
			tileClone.transform.parent = transform; // (cleanup/better editor hierarchy)
		}

		tile.transform.parent = this.transform;
		// Only the tiles stay visible; sortingOrder -2 draws them behind renderers with a higher
		// order.
		sprite.enabled=false;
	}
	
}
