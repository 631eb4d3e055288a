/*
 * Serializable enum of surface kinds for hits, including BLOOD, NONE and GENERIC.
 */
using System;
[Serializable]
public enum HitType
{
    CONCRETE = 0,
    WOOD = 1,
    METAL = 2,
    OLD_METAL = 3,
    GLASS = 4,
    BLOOD = 5,
    NONE = 6,
    GENERIC = 7,
}
