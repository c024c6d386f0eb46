using UnityEngine;

/// <summary>
/// Coins earned in play, saved as "MoneyAmount" so the menu and the shop show them.
/// </summary>
public class GameControlScript : MonoBehaviour
{
    public static int moneyAmount;

    // Use this for initialization
    void Start()
    {
        moneyAmount = PlayerPrefs.GetInt("MoneyAmount");
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("MoneyAmount", moneyAmount);
    }
}
