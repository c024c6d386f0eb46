using UnityEngine;
using UnityEngine.UI;

public class CoinScript : MonoBehaviour {

    //when the player hits the trigger on the money box, the amount of money will increase.

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Static shared counter, so any collider entering adds one coin.
        GameControlScript.moneyAmount++;
    }
}
