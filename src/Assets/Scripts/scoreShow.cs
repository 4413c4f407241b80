using UnityEngine;
using UnityEngine.UI;

public class scoreShow : MonoBehaviour
{

    [SerializeField]
    private Text scoremarker;
    public static Text ScoreMarkerMax;

    // Start is called before the first frame update
    void Start()
    {
        // EventRestart and gameOverPanel use this static. It is null until this Start runs.
        ScoreMarkerMax = scoremarker;
    }

    // Update is called once per frame
    void Update()
    {
        scoremarker.text = Destroyer.score.ToString();
    }

}
