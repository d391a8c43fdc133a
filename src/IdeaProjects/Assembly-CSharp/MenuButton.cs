using UnityEngine;
using UnityEngine.UI;

public class MenuButton : MonoBehaviour {
	
	/// <summary>
	/// Static, so it is shared by every button and read by SpawnShot to block shooting while
	/// paused.
	/// </summary>
	public static bool isClicked;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
	public void onClick()
	{
        
		if (!isClicked) {
			// timeScale 0 stops deltaTime-driven movement and timers until the next click restores
			// 1.
			Time.timeScale = 0;
			isClicked = true;
		} else {
			Time.timeScale = 1;
			isClicked = false;
		}
	}
}
