/*
 * Publishes PainelOBJ as the static PainelUniversal and hides it at Start. Each frame it copies
 * the score text into MaxScore. While active, it hides the score text and sets numberforeset to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameOverPanel : MonoBehaviour
{
    [SerializeField]
    private RectTransform Painel;

    public static bool isGameOver;

    public GameObject PainelOBJ;
    public static GameObject PainelUniversal;

    [SerializeField]
    private Text MaxScore;

    private void Start()
    {
        PainelUniversal = PainelOBJ;
        PainelOBJ.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        MaxScore.text = scoreShow.ScoreMarkerMax.text;

        if (this.gameObject.activeInHierarchy)
        {
            scoreShow.ScoreMarkerMax.enabled = false;
            EventRestart.numberforeset = 0;
        }
    }


}
