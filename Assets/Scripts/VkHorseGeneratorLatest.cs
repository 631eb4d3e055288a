using UnityEngine;

/// <summary>The horses-with-soldiers level: which group was hit, ground hits near them, crossings and kills.</summary>
public class VkHorseGeneratorLatest : MonoBehaviour
{
	public static bool hitHorse, isGroundHit;
	public static int hitOnGroup, totalKilledKnightsInTheScene;
	public int crossedSoldier;
}
