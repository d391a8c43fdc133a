/*
 * Timed random spawner with a fixed five-second interval and four prefab fields: a generic enemy
 * plus triangle, circle and rect shapes. Start spawns once, then Update accumulates frame time in
 * period and spawns again each time it exceeds five seconds.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class EnemySpawnStage1 : MonoBehaviour
{

    public GameObject enemy;
    public GameObject triangle;
    public GameObject circle;
    public GameObject rect;


    private GameObject enemySpawn;
    /// <summary>
    /// Seconds since the last spawn; it is public, so a value set in the Inspector shifts the first
    /// timed spawn.
    /// </summary>
    public float period;
    private Vector3 StageDims;

    // Use this for initialization
    void Start()
    {
        Spawn();
        StageDims = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
    }
	
    // Update is called once per frame
    void Update()
    {
        if (period > 5f)
        {
            Spawn();
            period = 0f;
        }
        period += Time.deltaTime;
    }

    void Spawn()
    {
        // Integer Random.Range excludes its upper bound, so with (0, 1) number is 0 and the enemy
        // prefab is the one instantiated.
        var number = Random.Range(0, 1);
        var angle = Random.Range(0, 360);
        Debug.Log(angle);
        // The spawn point is uniform over the box spanning half of StageDims on each side of the
        // origin, rotated by angle degrees about z.
        if (number == 0)

            enemySpawn = Instantiate(enemy, new Vector2(Random.Range(StageDims.x / -2f, StageDims.x / 2f), Random.Range(StageDims.y / -2f, StageDims.y / 2f)), Quaternion.Euler(0, 0, angle));
        else if (number == 1)
            enemySpawn = Instantiate(triangle, new Vector2(Random.Range(StageDims.x / -2f, StageDims.x / 2f), Random.Range(StageDims.y / -2f, StageDims.y / 2f)), Quaternion.Euler(0, 0, angle));
        else if (number == 2)
            enemySpawn = Instantiate(circle, new Vector2(Random.Range(StageDims.x / -2f, StageDims.x / 2f), Random.Range(StageDims.y / -2f, StageDims.y / 2f)), Quaternion.Euler(0, 0, angle));
        else if (number == 3)
            enemySpawn = Instantiate(rect, new Vector2(Random.Range(StageDims.x / -2f, StageDims.x / 2f), Random.Range(StageDims.y / -2f, StageDims.y / 2f)), Quaternion.Euler(0, 0, angle));

    }



}
