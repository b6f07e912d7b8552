/*
 * Undoes the most recent step once: either the current player's move or the opponent's last
 * destroy, chosen from Destroy1's phase and player flags. The static count blocks a second undo
 * until Destroy1 resets it after a move or on game over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Undo1 : MonoBehaviour
{
	public GameObject player1;
	public GameObject player2;
	public GameObject[] objectArray;
	public static int count;
	void Start()
	{
		count = 0;
	}
	public void UpdateUndo()
	{
		// FindObjectsOfTypeAll also returns inactive objects, which is needed because the stone to
		// restore has been deactivated.
		objectArray = (GameObject[])Resources.FindObjectsOfTypeAll(typeof(GameObject));
		if (count != 0)
			return;
		if (Destroy1.isp1) //player 1
		{
			// Mid-turn after moving: send player 1 back to prevPosition.
			if (!Destroy1.isMove && !Destroy1.frstm1) 
			{
				count++;
				player1.transform.position = Destroy1.prevPosition;  //move chance undo
				Destroy1.isMove = true;
				Destroy1.instr = "Move....!!!";
			}
			else if (Destroy1.isMove && !Destroy1.frstd2)
			{
				// In player 1's move phase the last step was player 2's destroy, so the matching
				// stone is reactivated and play returns to player 2's destroy phase.
				foreach (GameObject obj in objectArray)
				{
					if (obj.tag == "stone" && obj.transform.position == Destroy1.destroyedPosition)
					{
						count++;
						obj.SetActive(true);  //restore prev stone chance undo
						Destroy1.isMove = false;
						Destroy1.isp1 = false;
						Destroy1.instr = "Now Destroy...";
						break;
					}
				}
			}
		}
		else // player 2
		{
			if (Destroy1.isMove && !Destroy1.frstd1)
			{
				foreach (GameObject obj in objectArray)
				{
					if (obj.tag == "stone" && obj.transform.position == Destroy1.destroyedPosition)
					{
						count++;
						obj.SetActive(true);  //restore prev stone
						Destroy1.isMove = false;
						Destroy1.isp1 = true;
						Destroy1.instr = "Now Destroy...";
						break;
					}
				}
			}
			else if (!Destroy1.isMove && !Destroy1.frstm2)
			{
				// Player 2's move is reverted to the position Destroy1 stored before that move.
				player2.transform.position = Destroy1.prevPosition; //restore prev position
				Destroy1.isMove = true;
				Destroy1.instr = "Move....!!!";
				count++;
			}
		}
	}
}
