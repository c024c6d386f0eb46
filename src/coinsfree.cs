using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

/// <summary>
/// Shop screen. Balances live in memory and are written to PlayerPrefs only by lollol and exitShop,
/// while owned flags are saved at once on purchase.
/// </summary>
public class coinsfree : MonoBehaviour
{
    public int moneyAmount;
    public int vbucksamount;

   

    int knightsold;
    int greensold;
    int piratesold;

    public Text moneyAmountText;
    public Text coinsAmountText;

    


    public GameObject lol;

    public Button riflePrice;
    public Button buyButton;
    public Button buyutton;
    public Button rougeprice;
    public Button Sensaii;
    public Button sensaiprice;
    




    void Start() //script runs first thing all the time
    {

        moneyAmount = PlayerPrefs.GetInt("MoneyAmount");
        vbucksamount = PlayerPrefs.GetInt("coinsamount");

    }

    // Update is called once per frame
    void Update()
    {
        // Owned flags are re-read from PlayerPrefs every frame, so a reset or purchase shows
        // without reloading.
        moneyAmountText.text = moneyAmount.ToString(); //important for showing amount of MMLs
        coinsAmountText.text = vbucksamount.ToString();//important for showing amount of VBucks
        //checks if the knight has been sold

        knightsold = PlayerPrefs.GetInt("knight");
        //if the of the money box is greater than or equal to the cost of the knight and the knightsold int is less or equal to zero,
        //then the the button for buying the knight is interactable, meaning it can be buy-able.


        if (moneyAmount >= 500  && knightsold == 0)
        {
           
            buyButton.interactable = true;
        }
        //if all the prior conditions are met and the toy has been bought, then the ui will show the price tag and buy button will be hidden.
        else if (knightsold == 1)
        {
           
            buyButton.gameObject.SetActive(false);
            riflePrice.gameObject.SetActive(true);
        }
        //if the player doesnt have enough the buy button is not interactable

        else
        {
            buyButton.interactable = false;
        }

        //exact same principle but with a different item and a different cost

        greensold = PlayerPrefs.GetInt("green");

        // Costs 1000 coins; owned when the "green" key is 1.
        if (moneyAmount >= 1000 && greensold == 0)
        {
            buyutton.interactable = true;
        }
        else if (greensold == 1)
        {
            buyutton.gameObject.SetActive(false);
            rougeprice.gameObject.SetActive(true);

        }
        else
        {
            buyutton.interactable = false;
        }


        // This item costs 150 of the second currency (vbucksamount), not coins; owned when the
        // "pirate" key is 1.
        piratesold = PlayerPrefs.GetInt("pirate");

        if (vbucksamount >= 150 && piratesold == 0)
        {

            Sensaii.interactable = true;
        }
        else if (piratesold == 1)
        {
            Sensaii.gameObject.SetActive(false);
            sensaiprice.gameObject.SetActive(true);
        }
        else
        {
            Sensaii.interactable = false;
        }





    }





    



    /// <summary>
    /// The price here must match the 500 check in Update; funds are not re-checked, so the button's
    /// interactable state is the only guard.
    /// </summary>
    public void knight() //the code about buying the toy
    {
        moneyAmount -= 500;
        PlayerPrefs.SetInt("knight", 1);
        riflePrice.gameObject.SetActive(true);
        buyButton.gameObject.SetActive(false);
    }
    public void green()
    {
        moneyAmount -= 1000;
        PlayerPrefs.SetInt("green", 1);
        rougeprice.gameObject.SetActive(true);
        buyutton.gameObject.SetActive(false);
    }



    public void lollol() //this section is all for the "Play" button. It will save the money and vbucks amount and then load the game scene.
    {
        // The scene switches on the next frame, so the saves below still run first.
        SceneManager.LoadScene(5);
        PlayerPrefs.SetInt("MoneyAmount", moneyAmount);
        PlayerPrefs.SetInt("coinsamount", vbucksamount);
    }
    public void pirate()
    {
        vbucksamount -= 150;
        PlayerPrefs.SetInt("pirate", 1);
        sensaiprice.gameObject.SetActive(true);
        Sensaii.gameObject.SetActive(false);
    }
    public void exitShop()
    {

        PlayerPrefs.SetInt("MoneyAmount", moneyAmount);
        PlayerPrefs.SetInt("coinsamount", vbucksamount);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Deletes every PlayerPrefs key, so owned flags, coupon use and the chosen character all read
    /// back as 0.
    /// </summary>
    public void resetPlayerPrefs()
    {


        moneyAmount = 0;
        vbucksamount = 0;

        buyButton.gameObject.SetActive(true);
        riflePrice.gameObject.SetActive(false);

        buyutton.gameObject.SetActive(true);
        rougeprice.gameObject.SetActive(false);

        Sensaii.gameObject.SetActive(true);
        sensaiprice.gameObject.SetActive(false);



        PlayerPrefs.DeleteAll();
    }
    public void batmanreal()
    {
        SceneManager.LoadScene(6);
    }




}
