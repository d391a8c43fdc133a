/*
 * Fires decorative shots automatically for the main menu. Every third frame it spawns the shot
 * prefab at a random x between -3.1 and 3.1, from the same launch height SpawnShot uses, and
 * destroys each shot after ten seconds.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class SpawnShotMainMenu : MonoBehaviour
{

    public GameObject shot;
    private float mouseLocation;
    private float moveShot;
    private Vector3 StageDims;
    /// <summary>
    /// Together with last2, this forms a three-frame cycle: both false spawns a shot and sets both
    /// true, the next frame clears last, the next clears last2, and then the cycle repeats.
    /// </summary>
    private Boolean last = false;
    private Boolean last2 = false;


    // Use this for initialization
    void Start()
    {
        StageDims = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));



    }
	
    // Update is called once per frame
    void Update()
    {
        var random = Random.Range(-3.1f, 3.1f);
        
        if (!last) 
        {
            if(!last2)
            {
                GameObject _shotInstance = Instantiate(shot, new Vector3(random, StageDims.y / -1.5f, -10), transform.rotation);
                // Removes each instance after ten seconds so spawned shots do not accumulate.
                Destroy(_shotInstance, 10);
                last = true;
                last2 = true;
            }
            else
            {
                last2 = false;
            }
        }
        else
        {
            last = false;
        }
        
        Debug.Log(mouseLocation);

    }
}
