/*
 * Holds one AudioSource per sound or music track, and each public method plays or stops one of
 * them. Awake stores the instance in the static Instance for the game's scripts. The LevelScene
 * constructor fills every AudioSource field by reflection, giving each its own child object.
 */
using UnityEngine;

/// <summary>
/// The game's music and sounds, each an AudioSource set in the Inspector.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource backgroundMusic, backgroundMenuMusic, soundClick, soundCorrect, soundWrong, soundHintInactivity, clock, clockEnd;

	private void Awake()
	{
		Instance = this;
	}

	public void BackgroundMusicPlay() { backgroundMusic.Play(); }
	public void BackgroundMusicStop() { backgroundMusic.Stop(); }
	public void BackgroundMenuMusicPlay() { backgroundMenuMusic.Play(); }
	public void BackgroundMenuMusicStop() { backgroundMenuMusic.Stop(); }
	public void SoundClickPlay() { soundClick.Play(); }
	public void SoundCorrectPlay() { soundCorrect.Play(); }
	public void SoundWrongPlay() { soundWrong.Play(); }
	public void SoundHintInactivity() { soundHintInactivity.Play(); }
	public void ClockPlay() { clock.Play(); }
	public void ClockPlayStop() { clock.Stop(); }
	public void ClockEndPlay() { clockEnd.Play(); }
}
