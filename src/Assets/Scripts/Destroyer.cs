using UnityEngine;
using UnityEngine.UI;

public class Destroyer : MonoBehaviour
{


    public bool entra;
    public static int score;

    // Start is called before the first frame update
    void Start()
    {
        score = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(EventRestart.reset == true)
        {
            score = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("Tiro"))
        {
            Destroy(col.gameObject);
            entra = true;

        }

        // Any trigger adds 10, not only "Tiro". Nothing is added during a restart or while the
        // game-over panel is active.
        if (EventRestart.reset == false && gameOverPanel.PainelUniversal.activeInHierarchy == false)
        {
            score += 10;
        }

    }


}
