/*
 * Reads and writes the same seven character-choice flags in PlayerPrefs. Start loads them into
 * fields, and changescene clears the other six keys and sets pirateCH to 1, so a later Start in
 * any scene sees the pirate as the single chosen character.
 */
using UnityEngine;

public class Pirate: MonoBehaviour
{
    public int foxman;
    public int knightman;
    public int greenman;
    public int pirateman;
    public int sensaiman;
    public int ninjaman;
    public int rougeman;

    public GameObject knighti;
    public GameObject Fox;
    public GameObject pirate;
    public GameObject sensai;
    public GameObject ninja;
    public GameObject Green;
    public GameObject devil;





    void Start()
    {
        foxman = PlayerPrefs.GetInt("foxCH");
        knightman = PlayerPrefs.GetInt("knightCH");
        greenman = PlayerPrefs.GetInt("greenCH");
        pirateman = PlayerPrefs.GetInt("pirateCH");
        sensaiman = PlayerPrefs.GetInt("sensaiCH");
        ninjaman = PlayerPrefs.GetInt("ninjaCH");
        rougeman = PlayerPrefs.GetInt("rougeCH");
    }

    public void changescene()
     {


        PlayerPrefs.SetInt("foxCH", 0);

        PlayerPrefs.SetInt("knightCH", 0);

        PlayerPrefs.SetInt("greenCH", 0);

        // This is the only flag set to 1; every other key is written as 0 in the same call.
        PlayerPrefs.SetInt("pirateCH", 1);

        PlayerPrefs.SetInt("sensaiCH", 0);

        PlayerPrefs.SetInt("ninjaCH", 0);

        PlayerPrefs.SetInt("rougeCH", 0);

}



}
