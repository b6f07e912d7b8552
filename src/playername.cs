/*
 * Copies the text from a name input into displayplayer's static p1 or p2, choosing the slot from
 * the name of the parent object.
 */
using UnityEngine;
using UnityEngine.UI;

public class playername : MonoBehaviour
{
    public static string enteredName;
    public Text name1;
    void Start()
    {

    }

    void Update()
    {
        
    }
    public void updateName()
    {
        enteredName = name1.text;
        Debug.Log(this.gameObject.name+"   "+ this.transform.parent.gameObject);
        // A parent with any other name matches neither check, and the entered name is then not
        // stored.
        if (this.transform.parent.gameObject.name == "player1 input")
        {
            displayplayer.p1 = enteredName;
        }
        if (this.transform.parent.gameObject.name == "player2 input")
        {
            displayplayer.p2 = enteredName;
        }
        Debug.Log(displayplayer.p1+"   "+ displayplayer.p2);
    }
    void Awake()
    {

    }
}
