using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows both saved balances on the menu.
/// </summary>
public class menucoins : MonoBehaviour
{

    private int menucoine;
    private int vbucks;

    public Text menucoin;
    public Text bucksv;

    // Use this for initialization
    void Start()
    {
        // Read once, so later saves show only after reload.
        menucoine = PlayerPrefs.GetInt("MoneyAmount");
        vbucks = PlayerPrefs.GetInt("coinsamount");
    }

    // Update is called once per frame
    void Update()
    {
        menucoin.text = menucoine.ToString();
        bucksv.text = vbucks.ToString();

    }









}
