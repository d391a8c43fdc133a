/*
 * On each left click while MenuButton has not paused the game, fires a shot prefab at the clicked
 * x position from a fixed launch height and plays the shot sound.
 */
using UnityEngine;

public class SpawnShot : MonoBehaviour
{

    public GameObject shot;
    public AudioSource shotSound;
    private float mouseLocation;
    private float moveShot;
    private Vector3 StageDims;



    // Use this for initialization
    void Start()
    {
        // Cached world position of the screen's top-right corner, used to derive the launch
        // height.
        StageDims = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));



    }
	
    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0) && !MenuButton.isClicked)
        {
            var shootLocation = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            mouseLocation = shootLocation.x;

            // Clicks at world y 4.22 or higher spawn nothing.
            if (shootLocation.y < 4.22)
            {
                // Launch y is StageDims.y divided by -1.5; for example, a top edge at 5 gives
                // about -3.33.
                Instantiate(shot, new Vector3(mouseLocation, StageDims.y / -1.5f, -10), transform.rotation);
                shotSound.Play();
            }

            
            Debug.Log(shootLocation.y);


        }

    }
}
