// Stand-in for the UIToolkit UI kit (Prime31): the anchor an IPositionable element is placed by.
using UnityEngine;

public struct UIAnchorInfo
{
    public float OffsetX, OffsetY;
}

/// <summary>A sprite's rectangle in its texture atlas, in UV space.</summary>
public struct UIUVRect
{
    public Vector2 lowerLeftUV;
    public Vector2 uvDimensions;
}
