/*
 * Grows the object by 0.1 times growFactor scale units per second until its x scale reaches
 * maxSize, holds for waitTime seconds, then shrinks it to 0.1 and destroys it. With a growFactor
 * of 10, the scale rises by 1 each second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FirePit : MonoBehaviour
{
    public float maxSize;
    public float growFactor;
    public float waitTime;

    void Start()
    {
        StartCoroutine(Scale());
    }

    IEnumerator Scale()
    {
        float timer = 0;
 
        while(true)
        {
            while (maxSize > transform.localScale.x)
            {
                timer += Time.deltaTime;
                transform.localScale += new Vector3(0.1f, 0.1f, 0.1f) * Time.deltaTime * growFactor;
                yield return null;
            }

            // WaitForSeconds uses scaled time, so slow motion lengthens the hold.
            yield return new WaitForSeconds(waitTime);

            timer = 0;
            while (0.1 < transform.localScale.x)
            {
                timer += Time.deltaTime;
                transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f) * Time.deltaTime * growFactor;
                yield return null;
            }

            Destroy(gameObject); //for destroying the game object
        }

        
    }
}
