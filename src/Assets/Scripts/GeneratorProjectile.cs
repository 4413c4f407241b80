/*
 * Every second, it picks one of three lane transforms at random and spawns powerObj there, rotated
 * 90 degrees about z. Nothing spawns while the game-over panel is active. The loop runs for as
 * long as the coroutine lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GeneratorProjectile : MonoBehaviour
{


    [SerializeField]
    private Transform Central;
    [SerializeField]
    private Transform Esquerda;
    [SerializeField]
    private Transform Direita;
    public int number;
    private GameObject newProject;
    [SerializeField]
    private GameObject powerObj;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("Rotina");
    }

    // Update is called once per frame
    void Update()
    {
               

    }

    private IEnumerator Rotina()
    {
        while (true)
        {         
            
            yield return new WaitForSeconds(1f);

            // With integer arguments, Random.Range excludes the upper bound, so number is 1, 2 or
            // 3, which map to left, centre and right below.
            number = Random.Range(1, 4);
            Vector3 PosCentro = Central.transform.position;
            Vector3 PosEsquerda = Esquerda.transform.position;
            Vector3 PosDireita = Direita.transform.position;

            // The roll and the wait still happen while the panel is shown, so only the spawn is
            // skipped.
            if (gameOverPanel.PainelUniversal.activeInHierarchy == false)
            {
                if (number == 1)
                {
                    Instantiate(powerObj, PosEsquerda, Quaternion.Euler(0, 0, 90));
                }
                if (number == 2)
                {
                    Instantiate(powerObj, PosCentro, Quaternion.Euler(0,0,90));
                }
                if (number == 3)
                {
                    Instantiate(powerObj, PosDireita, Quaternion.Euler(0,0,90));
                }


            }


        }                
    }   
}
