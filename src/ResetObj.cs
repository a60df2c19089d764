using System;
using UnityEngine;

/// <summary>An item SetImageResolution scales and places for the screen's width.</summary>
[Serializable]
public class ResetObj
{
    public GameObject gameObj;
    public bool IsScaleSet;
    public bool IsPosSet;
}
