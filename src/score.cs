using UnityEngine;

/// <summary>
/// Holds the score of the running game and keeps the best one as "highscore".
/// </summary>
public class score : MonoBehaviour
{
    public static int scorevalue;

    // Use this for initialization
    void Start()
    {
        // Each game starts from 0.
        scorevalue = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // GAMESTART reads this key to unlock extreme.
        if (scorevalue > PlayerPrefs.GetInt("highscore"))
        {
            PlayerPrefs.SetInt("highscore", scorevalue);
        }
    }
}
