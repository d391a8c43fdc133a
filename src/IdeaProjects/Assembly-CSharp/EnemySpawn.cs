/*
 * Spawns a randomly chosen enemy prefab at a random point and random z-rotation, once at start and
 * then repeatedly on a timer driven from Update. Spawn picks one of the four prefab fields by
 * index and places it inside a box centred on the world origin whose half-extents are half of
 * StageDims.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class EnemySpawn : MonoBehaviour
{

    public GameObject enemy0;
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    private GameObject enemySpawn;
    /// <summary>
    /// Seconds between spawns after the first one, compared against period each frame.
    /// </summary>
    public int respawnPeriod = 5;
    /// <summary>
    /// Exclusive upper bound for the prefab index, so 4 yields indices 0 to 3, one per prefab
    /// field; any index above 3 spawns nothing.
    /// </summary>
    public int numOfEnemies = 4;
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
        // The check runs before period grows, and resetting to 0 drops any overshoot, so gaps come
        // out slightly longer than respawnPeriod.
        if (period > respawnPeriod)
        {
            Spawn();
            period = 0f;
        }
        period += Time.deltaTime;
    }

    void Spawn()
    {
        var number = Random.Range(0, numOfEnemies);
        // Integer range excludes 360, so angle is a whole degree from 0 to 359, applied as
        // rotation about the z axis.
        var angle = Random.Range(0, 360);
        Debug.Log(angle);
        // x and y are drawn from plus or minus half of StageDims; with a top-right corner at (8,
        // 5), positions fall within x -4 to 4 and y -2.5 to 2.5.
        if (number == 0)

            enemySpawn = Instantiate(enemy0, new Vector2(Random.Range(StageDims.x / -2f, StageDims.x / 2f), Random.Range(StageDims.y / -2f, StageDims.y / 2f)), Quaternion.Euler(0, 0, angle));
        else if (number == 1)
            enemySpawn = Instantiate(enemy1, new Vector2(Random.Range(StageDims.x / -2f, StageDims.x / 2f), Random.Range(StageDims.y / -2f, StageDims.y / 2f)), Quaternion.Euler(0, 0, angle));
        else if (number == 2)
            enemySpawn = Instantiate(enemy2, new Vector2(Random.Range(StageDims.x / -2f, StageDims.x / 2f), Random.Range(StageDims.y / -2f, StageDims.y / 2f)), Quaternion.Euler(0, 0, angle));
        else if (number == 3)
            enemySpawn = Instantiate(enemy3, new Vector2(Random.Range(StageDims.x / -2f, StageDims.x / 2f), Random.Range(StageDims.y / -2f, StageDims.y / 2f)), Quaternion.Euler(0, 0, angle));

    }





}
