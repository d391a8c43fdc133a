/*
 * Generic stage controller that fades the intro texts five seconds in. When UI's shared hit
 * counter equals numberToWin, it destroys all Enemy-tagged objects, zeroes both counters and loads
 * the next scene in build order. Reaching numberToLose misses only logs a message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StageManager : MonoBehaviour
{

    public Text StageText;
    public Text objText;
    private float timer;

    /// <summary>
    /// Compared with equality, so the win triggers on the frame the count is exactly this value.
    /// </summary>
    public int numberToWin = 15;
    public int numberToLose = 5;

    // Use this for initialization
    void Start()
    {

    }
	
    // Update is called once per frame
    void Update()
    {

        timer += Time.deltaTime;

        var seconds = (int)(timer % 60);

        if (seconds == 5)
        {
            StageText.CrossFadeAlpha(0, 4f, false);
            objText.CrossFadeAlpha(0, 4f, false);
        }

        if (UI.finishLineHits == numberToWin)
        {

            GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Enemy");

            for (var i = 0; i < gameObjects.Length; i++)
                Destroy(gameObjects[i], 0f);

            // Static counters survive the scene load, so they are reset before moving on.
            UI.finishLineHits = 0;
            UI.missLineHits = 0;

            // For example, from build index 1 this loads index 2.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);

        }

        if (UI.missLineHits == numberToLose)
        {
            Debug.Log("Lose");

        }
        



    }
}
