using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnemyHit : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Both tags are checked on their own; either one counts the enemy once and removes it at once.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) 
    {
		if (col.gameObject.tag == "Finish") {
			UI.updateHitText ();	
			Destroy (this.gameObject, 0f);
		}
		if (col.gameObject.tag == "MissLine") {
			UI.updateMissText ();
			Destroy (this.gameObject, 0f);
		}


	}

}
