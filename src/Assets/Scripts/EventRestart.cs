/*
 * Resets a round: OnRestart raises the static reset flag, recentres the ship in lane 2 and reopens
 * both lanes, and the coroutine clears the flag and re-enables the score text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventRestart : MonoBehaviour
{
    public static bool reset = false;
    [SerializeField]
    private Transform centro;
    [SerializeField]
    private GameObject nave;
    public static int numberforeset = 1;

    public void OnRestart()
    {
        reset = true;
        StartCoroutine("Corrotina");
        Moves.number = 2;
        nave.transform.position = centro.position;
        Moves.OpenLeft = true;
        Moves.OpenRight = true;  
    }


    private IEnumerator Corrotina()
    {
        // Other scripts poll reset in Update, so this delay keeps it true across several frames
        // first.
        yield return new WaitForSeconds(0.1f);
        reset = false;
        scoreShow.ScoreMarkerMax.enabled = true;
        numberforeset = 1;
    }
}
