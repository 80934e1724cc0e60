/*
 * Serializable set of seven game object slots, six numbered ones plus gameTA, filled in the
 * inspector.
 */
using UnityEngine;


[System.Serializable]
public class GamesL7
{
    public GameObject game1;
    public GameObject game2;
    public GameObject game3;
    public GameObject game4;
    public GameObject game5;
    public GameObject game6;
    public GameObject gameTA;

   
}
