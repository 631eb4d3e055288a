/*
 * Serializable enum of body regions, from head and face to hands and arms, with OTHER as 12 and
 * HEART as 13.
 */
using System;
[Serializable]
public enum DummyPart
{
    HEAD = 0,
    NECK = 1,
    FACE = 2,
    CHEST = 3,
    STOMACH = 4,
    LOWER_STOMACH = 5,
    LEFT_HAND = 6,
    LEFT_FOREARM = 7,
    LEFT_ARM = 8,
    RIGHT_HAND = 9,
    RIGHT_FOREARM = 10,
    RIGHT_ARM = 11,
    OTHER = 12,
    HEART = 13,
}
