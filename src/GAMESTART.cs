using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GAMESTART : MonoBehaviour
{

    public Button normal;
    public Button extreme;
    public GameObject[] scenes;
    public GameObject player;
    public GameObject dontknoiw;
    public int highscore;
    public AudioSource play;

    // Use this for initialization
    void Start()
    {
        // WaitForSeconds runs on scaled time, so the freeze lands one second after start,
        // unless a mode was already chosen.
        StartCoroutine("freeze");
        // A missing key reads as 0, keeping extreme locked on first launch.
        highscore = PlayerPrefs.GetInt("highscore");
    }


    void Update()
    {
        // Rechecked every frame; a best score of 100 unlocks extreme.
        if (highscore >= 100)
        {
            extreme.interactable = true;
            dontknoiw.SetActive(false);
        }
        else
        {
            extreme.interactable = false;
            dontknoiw.SetActive(true);
        }
    }

    public void onnoramal()
    {
        player.SetActive(true);
        scenes[1].SetActive(true);
        scenes[0].SetActive(false);
        scenes[2].SetActive(false);
        // Undoes the freeze of the start menu so play can run.
        Time.timeScale = 1;
    }
    public void onextreme()
    {
        play.Play();
        player.SetActive(true);
        scenes[2].SetActive(true);
        scenes[0].SetActive(false);
        scenes[1].SetActive(false);
        Time.timeScale = 1;
    }

    IEnumerator freeze()
    {
        yield return new WaitForSeconds(1);
        if (scenes[0].activeSelf)
            Time.timeScale = 0;

    }
}
