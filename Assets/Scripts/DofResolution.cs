/*
 * Serializable enum of three resolution levels, valued 2 for High to 4 for Low.
 */
using System;
[Serializable]
public enum DofResolution
{
    High = 2,
    Medium = 3,
    Low = 4,
}
