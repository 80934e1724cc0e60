using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu shown when a round ends, with the round's score.
/// </summary>
public class HighScoreMenu : MonoBehaviour
{
	public Text scoreText;

	// Sent by the rounds when they end.
	private void FinishHolderInHighScoreMenu()
	{
		scoreText.text = (GeneralSettings.currentWorld == 2 ? GeneralSettings.world2PointsSum : GeneralSettings.pointsSum).ToString();
	}
}
