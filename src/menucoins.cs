using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows both saved balances on the menu.
/// </summary>
public class menucoins : MonoBehaviour
{

    private int coins;
    private int vbucks;

    public Text menucoin;
    public Text bucksv;

    // Use this for initialization
    void Start()
    {
        // Read once, so later saves show only after reload.
        coins = PlayerPrefs.GetInt("MoneyAmount");
        vbucks = PlayerPrefs.GetInt("coinsamount");
    }

    // Update is called once per frame
    void Update()
    {
        menucoin.text = coins.ToString();
        bucksv.text = vbucks.ToString();

    }









}
