/*
 * Copies the shared instruction string from Destroy1 into a UI text every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class InstrScript : MonoBehaviour
{
	
	public Text t;
	void Start()
	{
	}
    void Update()
    {
		t.text = Destroy1.instr;
    }
}
