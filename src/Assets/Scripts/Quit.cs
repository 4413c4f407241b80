using UnityEngine;

public class Quit : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This fires every frame while the key is held. Quit is ignored in the Editor.
        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
    }
}
