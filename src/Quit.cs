using UnityEngine;

/// <summary>
/// Quits the application.
/// </summary>
public class Quit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void onQuit()
     {
        Debug.Log("QUIT");

        // Has no effect in the editor.
        Application.Quit();
    }

}
