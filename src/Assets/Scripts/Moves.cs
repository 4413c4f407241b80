/*
 * Moves the ship between three lanes on arrow-key release, keeping its lane in the static number
 * (1 left, 2 centre, 3 right) along with OpenLeft and OpenRight, which EventRestart resets. It
 * also hides the ship's sprite while the game-over panel is active.
 */
using UnityEngine;

public class Moves : MonoBehaviour
{


    [SerializeField]
    private Transform Centro;
    [SerializeField]
    private Transform Esquerda;
    [SerializeField]
    private Transform Direita;
    [SerializeField]
    private GameObject Char;
    [SerializeField]
    private SpriteRenderer nave;

    public static bool OpenLeft = true;
    public static bool OpenRight = true;

    public static int number;
    public int numbershow;

   
    void Start()
    {
        number = 2;
    }

 
    void Update()
    {        
        numbershow = number;
        RightOrLeft(0.25f);

        if (gameOverPanel.PainelUniversal.activeInHierarchy)
        {
            nave.enabled = false;
        }

        // This runs after the hide check, so when numberforeset is 1 the sprite ends up enabled
        // even with the panel open.
        if (EventRestart.numberforeset == 1)
        {
            nave.enabled = true;
        }

    }
    

    private void RightOrLeft(float timer)
    {
        if (Input.GetKeyUp(KeyCode.RightArrow) && number == 2 && OpenRight == true)
        {
            OpenRight = false;
            Char.transform.position = Direita.localPosition;
            number = 3;
            
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow) && number == 2 && OpenLeft == true)
        {
            OpenLeft = false;
            Char.transform.position = Esquerda.localPosition;
            number = 1;
        }
        // The checks run in order, so a left release from lane 3 stops at centre: the lane-2 check
        // above already ran before number became 2.
        if (Input.GetKeyUp(KeyCode.LeftArrow) && number == 3 && OpenRight == false)
        {
            OpenRight = true;
            Char.transform.position = Centro.localPosition;
            number = 2;
        }
        if (Input.GetKeyUp(KeyCode.RightArrow) && number == 1 && OpenLeft == false)
        {
            OpenLeft = true;
            Char.transform.position = Centro.localPosition;
            number = 2;
        }
        
      
    }

    
}
