/*
 * Serializable enum naming the axes X, Y and Z as 0 to 2.
 */
using System;
[Serializable]
public enum ConstraintAxis
{
    X = 0,
    Y = 1,
    Z = 2,
}
