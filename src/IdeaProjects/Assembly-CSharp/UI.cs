/*
 * Holds the static hit and miss counters that EnemyHit increments and the stage scripts read and
 * reset, and mirrors them into two Text fields every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{

    public Text hitText;
    public Text missText;

    public static int finishLineHits;
    public static int missLineHits;

    // Use this for initialization
    void Start()
    {
        // The first Update overwrites these with the current counter values.
        hitText.text = "0";
        missText.text = "0";


    }

    // Update is called once per frame
    void Update()
    {
        hitText.text = finishLineHits.ToString();
        missText.text = missLineHits.ToString();
    }

    public static void updateHitText()
    {
        finishLineHits += 1;
    }

    public static void updateMissText()
    {
        missLineHits += 1;
    }
}
