/*
 * Choices for deactivation: none, once outside the camera view, or after a timeout.
 */
namespace Exploder
{
	public enum DeactivateOptions
	{
		None,
		DeactivateOutsideOfCamera,
		DeactivateTimeout
	}
}
