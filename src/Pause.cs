/*
 * Shows and hides the in-game HUD for pause and resume. onPause hides the named HUD objects and
 * shows the pause panel, freezes scaled time, and pauses the main camera's audio. onUnPause
 * reverses each of these steps and restarts the audio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour {

	public GameObject pauseButton,p1,p2,ins,p1b,p2b,insb;
    public GameObject pPanel;

    
    // Use this for initialization
    void Start () {
		Debug.Log("Startttttt");
		p1 = GameObject.Find ("Player1 Text");
		p2 = GameObject.Find ("Player2 Text");
		pauseButton = GameObject.Find("Pause button");
		ins= GameObject.Find ("Instruction");
		p1b = GameObject.Find ("Image (1)");
		p2b = GameObject.Find ("Image");
		insb= GameObject.Find ("Instbg");
		// Start runs onUnPause so that each scene begins with the HUD visible, the panel hidden
		// and time running.
		onUnPause ();
	}

	//Funciton for Pause button.
	public void onPause()
	{
		AudioSource sound = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
		Debug.Log ("Paused");
		pauseButton.SetActive (false);
		p1.SetActive (false);
		p2.SetActive (false);
		ins.SetActive (false);
		p1b.SetActive (false);
		p2b.SetActive (false);
		insb.SetActive (false);
        pPanel.SetActive(true);
        // A timeScale of 0 stops scaled time and physics, but Update and UI clicks still run, so
        // the resume button keeps working.
        Time.timeScale = 0;
		sound.Pause ();
	}

    //Funciton for Resume button.
    public void onUnPause()
	{
		AudioSource sound = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
		Debug.Log ("UnPaused");
		pauseButton.SetActive (true);
		p1.SetActive (true);
		p2.SetActive (true);
		ins.SetActive (true);
		p1b.SetActive (true);
		p2b.SetActive (true);
		insb.SetActive (true);
		pPanel.SetActive(false);
		Time.timeScale = 1;
		sound.Play ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
