/*
 * Serializable references for four item slots. Each slot has an image, a text label and an
 * animation holder object, linked by the same number in their names.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ItemsL7
{
    public Image item1;
    public Image item2;
    public Image item3;
    public Image item4;
    public Text item1text;
    public Text item2text;
    public Text item3text;
    public Text item4text;
    public GameObject item1AnimHolder;
    public GameObject item2AnimHolder;
    public GameObject item3AnimHolder;
    public GameObject item4AnimHolder;
    
   
}
