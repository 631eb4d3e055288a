public partial class CameraTransitions
{
	/// <summary>
	/// Values run from 0 to 21 with no gaps, so any int in that range casts to a named effect.
	/// </summary>
	public enum CameraTransitionEffects {
		CrossZoom = 0,
		Cube = 1,
		Doom = 2,
		FadeToColor = 3,
		FadeToGrayscale = 4,
		Flash = 5,
		Flip = 6,
		Fold = 7,
		Gate = 8,
		Glitch = 9,
		LinearBlur = 10,
		Mosaic = 11,
		PageCurl = 12,
		PageCurlAdvanced = 13,
		Pixelate = 14,
		Radial = 15,
		RandomGrid = 16,
		SmoothCircle = 17,
		SmoothLine = 18,
		Swap = 19,
		Valentine = 20,
		WarpWave = 21
	}
}
