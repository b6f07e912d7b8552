using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class gameOver : MonoBehaviour
{
    public Text t1;
    // Start is called before the first frame update
    void Start()
    {
		// The player who removed the last stone is still the current player here, so that player
		// wins.
		if (Destroy1.isp1)
			t1.text = displayplayer.p1 + " wins!!";
		else
			t1.text = displayplayer.p2 + " wins!!";
        // Statics survive scene loads; reset so the next game starts with player 1.
        Destroy1.isMove = true;
		Destroy1.isp1 = true;
		displayplayer.p1 = string.Empty;
		displayplayer.p2 = string.Empty;
		Destroy1.frstm1 = true;
		Destroy1.frstd1 = true;
		Destroy1.frstm2 = true;
		Destroy1.frstd2 = true;
	}

	// Update is called once per frame
	void Update()
    {
        
    }
}
