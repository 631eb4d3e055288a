/// <summary>
/// Build indices of the scenes that are loaded by index.
/// </summary>
public enum SceneType
{
	StartScene = 3,
	T1E1 = 11,
	assasination = 12
}
