/*
 * Handles hits on the player: the entering object is destroyed, the Hit animation runs for one
 * second, and each hit empties one heart. The third hit opens the game-over panel. While
 * EventRestart.reset is set, Update refills the hearts, hides the panel and zeroes the counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Space : MonoBehaviour
{


    private bool gatilho;
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Image heart1;    
    [SerializeField]
    private Image heart2;    
    [SerializeField]
    private Image heart3;

    public int hitcounter;



    // Start is called before the first frame update
    void Start()
    {      

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Destroys whatever enters the trigger, regardless of tag.
        Destroy(col.gameObject);

        anim.SetBool("Hit", true);
        StartCoroutine("Rotine");

        hitcounter += 1;

        switch (hitcounter)
        {
            case 1:
                heart1.fillAmount = 0;
                break;

            case 2:
                heart2.fillAmount = 0;
                break;
            case 3:
                heart3.fillAmount = 0;
                gameOverPanel.PainelUniversal.SetActive(true);
                break;
        }


        // A fourth hit makes the counter 4, which matches no case, and it is clamped back to 3. So
        // between hits the counter never passes 3.
        if (hitcounter > 3)
        {
            hitcounter = 3;
           

        }

    }

    

    private IEnumerator Rotine()
    {
        yield return new WaitForSeconds(1);
        anim.SetBool("Hit", false);
    }

    // Update is called once per frame
    void Update()
    {



        if (EventRestart.reset == true)
        {
            heart1.fillAmount = 1;
            heart2.fillAmount = 1;
            heart3.fillAmount = 1;

            gameOverPanel.PainelUniversal.SetActive(false);

        }

        if (EventRestart.reset == true)
        {
            hitcounter = 0;
            
        }
    }

   
}
