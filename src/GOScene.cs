/*
 * Loads the scene named mad1 as soon as this object starts, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GOScene : MonoBehaviour
{
    //Just load on start, at the end of the animation
    void Start()
    {
        SceneManager.LoadScene("mad1");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
