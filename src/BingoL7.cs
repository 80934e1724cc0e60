/*
 * Serializable group holding the bingo object, its multiplier label and its animator.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class BingoL7
{
    public GameObject bingo;
	public Text bingoMultiplierText;
	public Animator bingoAnimator;
    [HideInInspector]
    public int bingoStateHash;
}
