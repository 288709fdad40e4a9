/*
 * Spawns enemies on repeating timers: one Enemy1 every 8 seconds from the start, one Enemy3 every
 * 20 seconds from level 2, and a north and south Enemy2 pair every 20 seconds from level 4. Start
 * resets the static wave lengths and copies them into each timer.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public float enemy1Timer;
    public Transform Enemy1;
    public static float enemy1Wave;

    public float enemy2Timer;
    public Transform Enemy2North;
    public Transform Enemy2South;
    public static float enemy2Wave;

    public float enemy3Timer;
    public Transform Enemy3;
    public static float enemy3Wave;

    void Start()
    {
        Application.targetFrameRate = 60;

        //Resetting time values
        enemy1Wave = 8;

        enemy2Wave = 20;   

        enemy3Wave = 20;

        enemy1Timer = enemy1Wave;
        enemy2Timer = enemy2Wave;
        enemy3Timer = enemy3Wave;
    }

    void Update()
    {
        //call spawn enemy function and timer
        SpawnEnemy1();

        // A spawner's timer only counts down while its method is called, so the first Enemy3
        // appears about 20 seconds after level 2 is reached.
        if(ScoreManager.currentLevel >= 2)
        {
            SpawnEnemy3();
        }

        //spawn enemy 2 from level 4
        if(ScoreManager.currentLevel >= 4)
        {
            SpawnEnemy2();
        }
        
    }

    private void SpawnEnemy1()
    {
        if (enemy1Timer < 0)
        {
            // A random value of 0 or more picks the right side at x 10, and a negative one picks
            // the left side at x -12; both spawn at y 1.
            float randomX = Random.Range(-1f, 1f); 

            if(randomX >= 0)
            {
                randomX = 10;
            }
            else
            {
                randomX = -12;
            }

            Instantiate(Enemy1, new Vector2(randomX, 1), Quaternion.identity); //creates a game object at the spawn location
            enemy1Timer = enemy1Wave; //resets time

        }

        enemy1Timer -= Time.deltaTime;
    }

    private void SpawnEnemy2()
    {
        if(enemy2Timer < 0)
        {
            

            // The pair spawns together at x -1, one above the arena at y 6.7 and one below at y
            // -4.5.
            Instantiate(Enemy2North, new Vector2(-1, 6.7f), Quaternion.identity); //creates a game object at the spawn location
            Instantiate(Enemy2South, new Vector2(-1, -4.5f), Quaternion.identity);

            enemy2Timer = enemy2Wave;
        }

        enemy2Timer -= Time.deltaTime;
    }

    private void SpawnEnemy3()
    {
        if (enemy3Timer < 0)
        {
            float randomX = Random.Range(-1f, 1f);

            if (randomX >= 0)
            {
                randomX = 10;
            }
            else
            {
                randomX = -12;
            }

            Instantiate(Enemy3, new Vector2(randomX, 1), Quaternion.identity); //creates a game object at the spawn location
            enemy3Timer = enemy3Wave;
        }

        enemy3Timer -= Time.deltaTime;
    }
}
