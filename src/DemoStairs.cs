/*
 * Moves any object tagged Player that enters this trigger to the teleportPoint object's position.
 */
using UnityEngine;

public class DemoStairs : MonoBehaviour
{
    public GameObject teleportPoint;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            other.transform.position = teleportPoint.transform.position;
        }
    }
}
