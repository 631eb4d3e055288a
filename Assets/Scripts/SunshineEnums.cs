/*
 * Declares int-backed settings enums for shadows, scattering, cascades, blur, resolution and
 * update timing. Each enum starts at 0.
 */
using UnityEngine;

public enum SunshineBlurKernel {
	Blur5x5 = 0,
	Blur9x9 = 1
}

public enum SunshineCascadeCounts {
	NoCascades = 0,
	TwoCascades = 1,
	FourCascades = 2
}

/// <summary>
/// The side in each name is 128 &lt;&lt; value, e.g. Square512 = 2 and 128 &lt;&lt; 2 = 512.
/// </summary>
public enum SunshineCascadeResolutions {
	Square128 = 0,
	Square256 = 1,
	Square512 = 2,
	Square1024 = 3
}

public enum SunshineDebugViews {
	None = 0,
	Status = 1,
	Cascades = 2,
	Scatter = 3
}

/// <summary>
/// Each value is one less than the divisor in its name, e.g. Quarter = 3 and 3 + 1 = 4.
/// </summary>
public enum SunshineRelativeResolutions {
	Full = 0,
	Half = 1,
	Third = 2,
	Quarter = 3,
	Fifth = 4,
	Sixth = 5,
	Seventh = 6,
	Eighth = 7
}

public enum SunshineScatterFilters {
	Disabled = 0,
	Gaussian5x5 = 1,
	Gaussian9x9 = 2,
	Radial = 3
}

public enum SunshineScatterSamplingQualities {
	Low = 0,
	Medium = 1,
	High = 2,
	VeryHigh = 3
}

public enum SunshineShaderSets {
	Auto = 0,
	DesktopShaders = 1,
	MobileShaders = 2
}

public enum SunshineShadowFilters {
	Disabled = 0,
	Hard = 1,
	PCF2x2 = 2,
	PCF3x3 = 3,
	PCF4x4 = 4
}

public enum SunshineShadowFormats {
	Linear = 0
}

public enum SunshineShadowResolutions {
	LowResolution = 0,
	MediumResolution = 1,
	HighResolution = 2,
	VeryHighResolution = 3,
	Custom = 4
}

public enum SunshineUpdateInterval {
	EveryFrame = 0,
	AfterXFrames = 1,
	AfterXMovement = 2,
	Manual = 3
}
