using UnityEngine;

public class NewMoveBG : MonoBehaviour
{
    private Renderer CaveBG;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        CaveBG = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {

        Vector2 offsetVelocity = new Vector2(-speed * Time.deltaTime, 0);
        // Reading material gives this renderer its own material instance, so only this object
        // scrolls.
        CaveBG.material.mainTextureOffset += offsetVelocity;
           
        
    }
}
