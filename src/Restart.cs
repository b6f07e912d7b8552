/*
 * Resets the shared turn flags and player names, then reloads the current scene to start a fresh
 * game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Restart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void UpdateRes()
    {
		Destroy1.isMove = true;
		Destroy1.isp1 = true;
		displayplayer.p1=string.Empty;
		displayplayer.p2 = string.Empty;
		Destroy1.frstm1=true;
		Destroy1.frstd1=true;
		Destroy1.frstm2=true;
		Destroy1.frstd2=true;
		// The static fields persist across scene loads, which is why they are cleared before this
		// reload.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
