using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Saves text from a name input field into displayplayer.
/// </summary>
public class playername : MonoBehaviour
{
    public static string p;
    public Text name1;
    void Start()
    {

    }

    void Update()
    {
        
    }
    public void updateName()
    {
        p = name1.text.ToString();
        Debug.Log(this.gameObject.name+"   "+ this.transform.parent.gameObject);
        // The parent's name decides which player the text belongs to; other parents change
        // nothing.
        if (this.transform.parent.gameObject.name == "player1 input")
        {
            displayplayer.p1 = p;
        }
        if (this.transform.parent.gameObject.name == "player2 input")
        {
            displayplayer.p2 = p;
        }
        Debug.Log(displayplayer.p1+"   "+ displayplayer.p2);
    }
    void Awake()
    {

    }
}
