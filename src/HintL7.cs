/*
 * Serializable settings for the hint feature: its objects, its button, two timing values, and the
 * animators for lost and bought coins.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HintL7
{
	public GameObject hint;
    public Button btnHint;
    [HideInInspector]
    public bool hintOn;
    public GameObject buttonHintAnimHolder;
    public float hintInactivityTime;
    public float hintDisableTime;
    /// <summary>
    /// These two state ints are hidden from the inspector, unlike the animators listed after them.
    /// </summary>
    [HideInInspector]
    public int lostCoinsState;
    [HideInInspector]
    public int buyCoinsState;
    public Animator lostCoinsAnimator;
    public Animator buyCoinsAnimator;
}
