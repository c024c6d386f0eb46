/*
 * Runs a coupon screen where digit buttons build a code string and couponsucks compares it with
 * two stored codes, adding money or coins on a match. Start loads the balances and the used-coupon
 * flag from PlayerPrefs and starts loading an interstitial ad, which show displays when a code is
 * submitted. Allgood saves the balances, and Update hides the entry button once the flag is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class coupon : MonoBehaviour
{
    public int moneyAmount;
    public int couponvalid;
    public int vbucksamount;

    public GameObject couponing;
  
    public string intersialadID;
    private InterstitialAd myad;

    public string input;
    public string prime = "47362";
    public string starter = "00501";

    public GameObject Congo;
    public GameObject fail;
    public bool onTrigger;

    public Text moneyAmountText;
    public Text coinsAmountText;
    public Text inpuss;

    public Button loler;



    void Start()
    {
        myad = new InterstitialAd(intersialadID);

        moneyAmount = PlayerPrefs.GetInt("MoneyAmount");
        vbucksamount = PlayerPrefs.GetInt("coinsamount");
        couponvalid = PlayerPrefs.GetInt("CouponValid");

        load();
    }

    // Update is called once per frame
    void Update()
    {
        // couponvalid is read only in Start, so this reflects the saved flag; values other than 0
        // or 1 leave the button as it is.
        if (couponvalid == 0)
        {
            loler.gameObject.SetActive(true);
        }
        else if (couponvalid == 1)
        {
             loler.gameObject.SetActive(false);
        }

        inpuss.text = input;
    }






    public void couponsucks()

    {
        show();

        // Example: pressing 4, 7, 3, 6, 2 makes input equal prime and adds 10000 money and 1000
        // coins. The gain stays in the fields until Allgood saves it.
        if (prime == input)
        {


            moneyAmount += 10000;
            vbucksamount += 1000;
            Congo.SetActive(true);
        }


        else if (starter == input)
        {

            vbucksamount += 150;

            Congo.SetActive(true);

        }



        else
        {

            loler.gameObject.SetActive(false);
            fail.SetActive(true);
        }


    }



    public void inpit1()
    {
        // Appending to null after remove yields just the digit, since C# string concatenation
        // treats null as empty.
        input = input + "1";
    }

    public void inpit2()
    {
        input = input + "2";
    }
    public void inpit3()
    {
        input = input + "3";
    }

    public void inpit4()
    {
        input = input + "4";
    }

    public void inpit5()
    {
        input = input + "5";
    }

    public void inpit6()
    {
        input = input + "6";
    }

    public void inpit7()
    {
        input = input + "7";
    }

    public void inpit8()
    {
        input = input + "8";
    }

    public void inpit9()
    {
        input = input + "9";
    }

    public void inpit0()
    {
        input = input + "0";
    }


    public void remove()
    {
        input = null;
    }
    public void activity()
    {
        couponing.SetActive(true);
    }

    public void Allgood()
    {
        
        SceneManager.LoadScene(5);
        // Marking the coupon used and saving both balances lets other scenes read the updated
        // MoneyAmount and coinsamount keys.
        PlayerPrefs.SetInt("CouponValid", 1);
        PlayerPrefs.SetInt("MoneyAmount", moneyAmount);
        PlayerPrefs.SetInt("coinsamount", vbucksamount);
        Congo.SetActive(false);
        fail.SetActive(false);
        gameObject.SetActive(false);

    }

    public void Allgood1()
    {
        Congo.SetActive(false);
        fail.SetActive(false);
        couponing.SetActive(false);

    }

    public void load()
    {
        AdRequest request = new AdRequest.Builder().Build();
        myad.LoadAd(request);
    }


    public void show()
    {
        if (myad.IsLoaded())
        {

            myad.Show();
        }
        else
        {
            load();
        }
    }


}
