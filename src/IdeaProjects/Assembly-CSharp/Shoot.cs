/*
 * Moves a shot upward in its own local frame at a constant speed and removes it a tenth of a
 * second after it enters a trigger tagged "Finish".
 */
using UnityEngine;
using UnityEngine.UI;

public class Shoot : MonoBehaviour
{

    /// <summary>
    /// World units per second, scaled by deltaTime so the speed does not depend on frame rate.
    /// </summary>
    private float speed = 2f;
 
    private Color oldColor;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
     
        this.transform.Translate(Vector3.up * Time.deltaTime * speed);
       
    }

    void OnTriggerEnter2D(Collider2D col) 
    {
		if (col.gameObject.tag == "Finish") {
			Destroy (this.gameObject, 0.1f);
		}
	
    }

    void OnCollisionEnter2D(Collision2D col) 
    {

    }

    void OnCollisionExit2D(Collision2D col)
    {

    }
}
