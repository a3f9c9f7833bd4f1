using UnityEngine;

public class WinningStatus : MonoBehaviour {

	public GameObject[] playerWins;

	/// <summary>
	/// player indexes playerWins and must be in range, or an IndexOutOfRangeException is thrown.
	/// </summary>
	public void DisplayPlayerWinnings(int player)
	{
		playerWins[player].SetActive(true);
	}
}
