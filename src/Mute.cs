/*
 * Toggles this object's AudioSource mute flag, fetching the component each call.
 */
using UnityEngine;

public class Mute : MonoBehaviour
{
    AudioSource audioSource;


    public void update()
    {



        audioSource = GetComponent<AudioSource>();
        audioSource.mute = !(audioSource.mute);

    }





}
