/*
 * Serializable holder for one combo image and five boolean flags, one for each multiplier from 2x
 * to 6x.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CombosL7
{
    public Image comboFull;
    /// <summary>
    /// Hidden from the inspector, but still serialized because the field is public.
    /// </summary>
    [HideInInspector]
    public bool combo2x;
    [HideInInspector]
    public bool combo3x;
    [HideInInspector]
    public bool combo4x;
    [HideInInspector]
    public bool combo5x;
    [HideInInspector]
    public bool combo6x;
}
