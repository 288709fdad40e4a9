/*
 * Sets the object's z once from its y, as y divided by 10 minus sortOrderOffset, then removes
 * itself, so later movement keeps the first z. For example, y 3 with an offset of 0.5 gives z
 * -0.2.
 */
using UnityEngine;

public class SpriteSorter : MonoBehaviour
{
    /// <summary>
    /// 
    /// Simple way for your y position to control your z sorting position in the game world.
    /// Removes itself upon Start.
    /// </summary>
    
	public float sortOrderOffset;
	private float zSort;
    Vector3 newPos = new Vector3(0 , 0, 0);

    void Start()
    {
        // divide the y position by like 10 for normal sorting or 40 for smaller scenery so you don't have sprites whisking away relative to the camera.
        zSort = transform.position.y / 10 - sortOrderOffset;

        // assign the new sorting position
        newPos = new Vector3(transform.position.x, transform.position.y, zSort);

        // include the new sorting position info to the game object
        transform.position = newPos;

        // remove this script from the game object
        Destroy(this);
	}

}
