using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LoadNewGame : MonoBehaviour {
    void Start () {
    	
    }
    
    public void click(){
    	// Loads by name, so a scene called "Stage1" must be in the build's scene list.
    	SceneManager.LoadScene ("Stage1");
	
    }
    // Update is called once per frame
    void Update () {
    	
    }
}
