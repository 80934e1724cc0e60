using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu that holds play after five quick misses. Its countdown starts over at each penalty; when
/// it runs out, play resumes through the level controller's ResumeGame.
/// </summary>
public class PenaltyPauseMenu : MonoBehaviour
{
	public Text countdownText;
	public MonoBehaviour levelController;
	public float penaltyTime = 5f;
	private float timeLeft;

	// Also sent by the controllers at each penalty.
	private void Start()
	{
		timeLeft = penaltyTime;
		countdownText.text = System.Math.Ceiling(timeLeft).ToString();
	}

	private void Update()
	{
		if (timeLeft <= 0) return;

		timeLeft -= Time.deltaTime;
		countdownText.text = System.Math.Ceiling(System.Math.Max(timeLeft, 0)).ToString();

		if (timeLeft <= 0) levelController.SendMessage("ResumeGame");
	}
}
