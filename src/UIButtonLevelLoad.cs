/*
 * Loads the scene named in the inspector when a button calls loadLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIButtonLevelLoad : MonoBehaviour
{
   public string LevelToLoad;
   public void loadLevel(){
       SceneManager.LoadScene(LevelToLoad);
   }
}
