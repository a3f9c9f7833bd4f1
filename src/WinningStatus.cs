using UnityEngine;

public class WinningStatus : MonoBehaviour {

	public GameObject[] playerWins;

	/// <summary>
	/// temp indexes playerWins and must be in range, or an IndexOutOfRangeException is thrown.
	/// </summary>
	public void DisplayPlayerWinnings(int temp)
	{
		playerWins[temp].SetActive(true);
	}
}
