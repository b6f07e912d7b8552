/*
 * Toggles the main camera's audio source on or off and shows the new state on a label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sett : MonoBehaviour
{
   
    public Text t;
    void Start()
    {

    }

    //Funciton for Settings button to mute/unmute.
    public void onSett()
    {
        AudioSource sound = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
        // Disabling the component silences it entirely, rather than muting or pausing it.
        sound.enabled = !sound.enabled;
        if (sound.enabled)
        {
            Debug.Log("audio on");
            t.text = "Audio ON";
            
        }
        else
        {
            Debug.Log("audio off");
            t.text = "Audio OFF";
        }
       
    }
    // Update is called once per frame
    void Update()
    {

    }
}
