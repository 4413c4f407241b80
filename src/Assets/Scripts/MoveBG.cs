using UnityEngine;

public class MoveBG : MonoBehaviour
{
    private float speedScroll = 5;
    [SerializeField]
    private Vector2 StartPos;

    // Start is called before the first frame update
    void Start()
    {
        StartPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        // The offset wraps in [0, 13). At 5 units/s the background slides 13 units down in 2.6 s,
        // then snaps back.
        float newPos = Mathf.Repeat(Time.time * speedScroll, 13);
        transform.position = StartPos + Vector2.down * newPos;
                
    }

}
