/*
 * Serializable enum of quality levels with spaced values, from Lowest at 100 to Highest at 500.
 */
using System;
[Serializable]
public enum Quality
{
    Lowest = 100,
    Poor = 190,
    Low = 200,
    Medium = 210,
    High = 300,
    Highest = 500,
}
