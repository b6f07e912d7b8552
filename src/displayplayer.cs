/*
 * Shows only the name of the player whose turn it is, in one of two labels, and clears the other
 * label. The names are static, so values set by playername on an earlier screen are still present
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class displayplayer : MonoBehaviour
{
    public static string p1,p2;
    public static bool isp1;
    public Text name1;
    public Text name2;
    void Start()
    {
    
    // Empty or missing names fall back to "Player 1" and "Player 2".
    if (p1 == null || p1 == string.Empty)
            p1 = "Player 1";
        if (p2 == null || p2 == string.Empty)
            p2 = "Player 2";
        Debug.Log(isp1);
        if (Destroy1.isp1)
        {
            name1.text = p1;
            name2.text = string.Empty;
        }
        else
        {
            name1.text = string.Empty;
            name2.text = p2;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame so that the label switches as soon as Destroy1 flips isp1.
        if (Destroy1.isp1)
        {
            name1.text = p1;
            name2.text = string.Empty;
        }
        else
        {
            name1.text = string.Empty;
            name2.text = p2;
        }
    }
}
