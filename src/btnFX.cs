/*
 * Plays the clickFx clip once through myFx on each ClickSound call.
 */
using UnityEngine;
public class btnFX : MonoBehaviour
{
    public static btnFX Instance;
    public AudioSource myFx;
    public AudioClip clickFx;
    public void ClickSound()
    {
        myFx.PlayOneShot(clickFx);
    }
}
