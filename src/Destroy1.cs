/*
 * Handles clicks on a stone tile in a two-player game where each turn is a move followed by a
 * destroy. The static isMove and isp1 flags pick the phase and the player. A move-phase click
 * moves that player's piece onto this tile if it is free and within one unit on x and z. A
 * destroy-phase click deactivates this tile if it is free. After each step the code looks for a
 * free stone next to the relevant piece and loads the "end" scene when it finds none; after a
 * destroy it otherwise passes the turn by flipping isp1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Destroy1 : MonoBehaviour
{
	public AudioClip clip1;
	public AudioClip clip2;
	public static bool isGameOver;
	public static bool isMove=true; //true for moving, false for destroying
	public static bool isp1=true; // true for p1, false for p2
	public static string instr;
	public GameObject player1;
	public GameObject player2;
	public GameObject[] objectArray;
	public static bool frstm1=true; //first move check for player1
	public static bool frstd1=true; //first destroy check for player1
	public static bool frstm2=true; //first move check for player2
	public static bool frstd2=true; //first destroy check for player2
	public static Vector3 prevPosition;  //storing prev position of moved player
	public static Vector3 destroyedPosition;  //storing position of object destroyed
	/// <summary>
	/// Sets the opening prompt and collects the stones. Update repeats the search every frame, and
	/// because tag lookups return only active objects, tiles destroyed earlier drop out of the
	/// array.
	/// </summary>
	void Start()
	{
		instr = "Move....!!!";
		objectArray = GameObject.FindGameObjectsWithTag("stone");
	}
	void Update()
    {
		
		objectArray = GameObject.FindGameObjectsWithTag("stone");
	}
	void OnMouseDown()
	{
		if (isMove)
		{
			if (isp1)
			{
				Debug.Log("player 1 position" + player1.transform.position);
				// A tile under either piece can't be entered, and a click on it is ignored with no
				// message.
				if (this.gameObject.transform.position != player1.transform.position && this.gameObject.transform.position != player2.transform.position)
				{
					// Diagonal steps count as adjacent: from (2,0,3), a tile at (3,0,4) passes
					// because both differences are 1, while (4,0,3) fails.
					if (Mathf.Abs(this.gameObject.transform.position.x - player1.transform.position.x) <= 1 && Mathf.Abs(this.gameObject.transform.position.z - player1.transform.position.z) <= 1)
					{
						prevPosition = player1.transform.position; //stored prev position
						player1.transform.position = this.gameObject.transform.position;
						AudioSource.PlayClipAtPoint(clip1, this.gameObject.transform.position);
						isMove = false;
						frstm1 = false;
						instr = "Now Destroy...";
						// Resetting the shared counter lets Undo1 undo this new move once.
						Undo1.count = 0;
						Debug.Log("moved");
						// isGameOver ends true only if no stone in the array is within one unit of
						// player 1. The first nearby stone sets it false and stops the loop.
						foreach (GameObject obj in objectArray)
						{
							if (Mathf.Abs(obj.transform.position.x - player1.transform.position.x) <= 1 && Mathf.Abs(obj.transform.position.z - player1.transform.position.z) <= 1)
							{
								Debug.Log("Stone identified near player 1");
								isGameOver = false;
								break;
							}
							else
								isGameOver = true;
						}
						if (isGameOver)
						{
							Debug.Log("Game Over!");
							SceneManager.LoadScene("end");
						}
					}
					else
					{
						instr = "Invalid Move... Try Again!";
						Debug.Log("Enetr proper move");
						isMove = true;
					}
				}

			}
			else
			{
				Debug.Log("Player 2 move chance");
				if (this.gameObject.transform.position != player1.transform.position && this.gameObject.transform.position != player2.transform.position)
				{
					if (Mathf.Abs(this.gameObject.transform.position.x - player2.transform.position.x) <= 1 && Mathf.Abs(this.gameObject.transform.position.z - player2.transform.position.z) <= 1)
					{
						prevPosition = player2.transform.position; //stored prev position
						player2.transform.position = this.gameObject.transform.position;
						AudioSource.PlayClipAtPoint(clip1, this.gameObject.transform.position);
						isMove = false;
						frstm2 = false;
						Debug.Log("moved");
						instr = "Now Destroy...";
						Undo1.count = 0;
						if (isGameOver)
						{
							Debug.Log("Game Over!");
							SceneManager.LoadScene("end");
						}
					}
					else
					{
						instr = "Invalid Move... Try Again!";
						Debug.Log("Enetr proper move");
						isMove = true;
					}
				}
			}
		}
		else
		{
			// Only an unoccupied tile can be destroyed; it is deactivated, not removed from the
			// scene.
			if (this.gameObject.transform.position != player1.transform.position && this.gameObject.transform.position != player2.transform.position)
			{
				AudioSource.PlayClipAtPoint(clip2, this.gameObject.transform.position);
				// destroyedPosition lets Undo1 find and reactivate this tile later.
				destroyedPosition = this.gameObject.transform.position;
				this.gameObject.SetActive(false);  //destroy stone and store position of it
				if (isp1)
					frstd1 = false;
				else
					frstd2 = false;
				// The array was filled before this click, so the tile just deactivated is still in
				// it but fails the activeSelf test. Tiles under either piece are also skipped and
				// leave isGameOver unchanged.
				foreach (GameObject obj in objectArray)
				{
					Debug.Log("stone" + obj.name);
					if (obj.activeSelf)
					{
						if (isp1)
						{
							if (obj.transform.position != player1.transform.position && obj.transform.position != player2.transform.position)
							{
								if (Mathf.Abs(obj.transform.position.x - player2.transform.position.x) <= 1 && Mathf.Abs(obj.transform.position.z - player2.transform.position.z) <= 1)
								{
									Debug.Log("Stone identified near player 2");
									isGameOver = false;
									break;
								}
								else
									isGameOver = true;
							}
						}
						else
						{
							if (obj.transform.position != player1.transform.position && obj.transform.position != player2.transform.position)
							{
								if (Mathf.Abs(obj.transform.position.x - player1.transform.position.x) <= 1 && Mathf.Abs(obj.transform.position.z - player1.transform.position.z) <= 1)
								{
									Debug.Log("Stone identified near player 1");
									isGameOver = false;
									break;
								}
								else
									isGameOver = true;
							}
						}
					}
				}
				// On game over isp1 is not flipped, so the end scene still sees the player who
				// made the last destroy.
				if (isGameOver)
				{
					Undo1.count = 0;
					Debug.Log("Game Over!");
					SceneManager.LoadScene("end");
				}
				else
				{
					if (isp1)
						isp1 = false;
					else
						isp1 = true;
					isMove = true;
				}
				instr = "Move...!!!";
			}
			else
			{
				Debug.Log("valid move");
				instr = "Cannot destroy that stone... Try Another!";
			}
		}
	}
}
