using UnityEngine;
using UnityEngine.UI;

public class Edges : MonoBehaviour
{

    BoxCollider2D leftEdge;
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
        


    }
}
