/*
 * Serializable enum of enabled, disabled and the two transitional states between them.
 */
using System;
[Serializable]
public enum ObjectState
{
    ENABLED = 0,
    DISABLED = 1,
    ENABLING = 2,
    DISABLING = 3,
}
