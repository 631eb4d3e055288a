/*
 * Serializable enum with two options, OnlyBackground and BackgroundAndForeground, valued 1 and 2.
 */
using System;
[Serializable]
public enum DofQualitySetting
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}
