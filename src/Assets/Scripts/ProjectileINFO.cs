using UnityEngine;

public class ProjectileINFO : MonoBehaviour
{

    public static GameObject Tiro;

    // Start is called before the first frame update
    void Start()
    {
       Tiro = this.gameObject;
        
    }

    // Update is called once per frame
    void Update()
    {
        // 12 units per second along the object's own right axis, so its rotation sets the
        // direction.
        this.gameObject.transform.Translate(Vector3.right * Time.deltaTime * 12f);
    }
}
