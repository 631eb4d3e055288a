using UnityEngine;

/// <summary>
/// A horse cart of the horse-cart missions: it drives from its spawn point along the level's
/// waypoints and escapes at the last one (HorseCartGenerator.reachedEnd). The first cart of each
/// later wave (horseId 1) puts up that wave's banner as it sets off.
/// </summary>
public class CartController : MonoBehaviour
{
	public int horseId, waveId;
	public float speed = 8f;
	int next;

	void Start()
	{
		if (horseId == 1)
		{
			HorseCartGenerator.showWave.loadTex(waveId);
			HorseCartGenerator.showWave.show = true;
		}
	}

	void Update()
	{
		Vector3 target = HorseCartGenerator.wayPointContainer[next];
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (transform.position != target)
			return;
		next++;
		if (next == HorseCartGenerator.totalNumberOfWayPoints)
		{
			HorseCartGenerator.reachedEnd++;
			Destroy(gameObject);
		}
	}
}
