/*
 * The scene starts paused, because Awake sets timeScale to 0. P or BTNPause toggles pause, and
 * each frame the panel and music follow timeScale. controladora marks running and is set only
 * after a 0.1 s coroutine delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pause : MonoBehaviour
{


    [SerializeField]
    private GameObject PausePanel;
    [SerializeField]
    private AudioSource BG;
    private bool controladora;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both checks read the same key release, but controladora turns true only after the delay,
        // so the check below cannot re-pause in the same frame.
        if (Input.GetKeyUp(KeyCode.P) && !controladora)
        {
            Time.timeScale = 1;
            StartCoroutine("controladorawithtimer");
        }

        if (Input.GetKeyUp(KeyCode.P) && controladora)
        {
            Time.timeScale = 0;
            controladora = false;
        }

        if (Time.timeScale == 1)
        {
            PausePanel.SetActive(false);
            BG.UnPause();
        }

        if (Time.timeScale == 0)
        {
            PausePanel.SetActive(true);
            BG.Pause();
        }                
    }

    private void Awake()
    {
        Time.timeScale = 0;
        BG.Play();

    }

    public void BTNPause()
    {
        if (controladora == false)
        {
            Time.timeScale = 1;
            StartCoroutine("controladorawithtimer");
        }

        if (controladora == true)
        {
            Time.timeScale = 0;
            controladora = false;
            StartCoroutine("controladorawithtimer");

        }
    }

    private IEnumerator controladorawithtimer()
    {
        yield return new WaitForSeconds(0.1f);
        controladora = true;        
    }


    



}
