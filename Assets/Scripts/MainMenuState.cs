/*
 * Serializable enum of main menu screens: IDLE, OPTIONS, GRAPHICS, ABOUT and CONECTION.
 */
using System;
[Serializable]
public enum MainMenuState
{
    IDLE = 0,
    OPTIONS = 1,
    GRAPHICS = 2,
    ABOUT = 3,
    CONECTION = 4,
}
