/*
 * Pre-spawns five inactive copies of effectPrefab, each 30 units above one of the first five
 * endPos transforms, and caches their MoveDivineStrikeEffect components. PlayEffect then starts a
 * coroutine that, for each trail, resets startPos above that endPos's current position and
 * activates the copy. The activations are 0.3 seconds apart, so the fifth appears 1.2 seconds
 * after the first.
 */
using UnityEngine;
using System.Collections;

public class DivineStrike : MonoBehaviour
{

    /// <summary>
    /// Sets the size of both arrays and the count of both loops, so endPos must have at least this
    /// many entries.
    /// </summary>
    private int NUMBER_OF_TRAILS = 5;

    public GameObject effectPrefab;
    private GameObject[] effectInstance;
    private MoveDivineStrikeEffect[] moveRef;
    public Transform[] endPos;

    // Use this for initialization
    void Start()
    {
        effectInstance = new GameObject[NUMBER_OF_TRAILS];
        moveRef = new MoveDivineStrikeEffect[NUMBER_OF_TRAILS];
        for (int i = 0; i < NUMBER_OF_TRAILS; i++)
        {
            effectInstance[i] = (GameObject)Instantiate(effectPrefab, endPos[i].position + Vector3.up * 30, Quaternion.identity);
            moveRef[i] = effectInstance[i].GetComponent<MoveDivineStrikeEffect>();
            effectInstance[i].SetActive(false);
        }
    }

    /// <summary>
    /// Depends on Start having filled the arrays. It returns at once while the coroutine keeps
    /// running over the following frames.
    /// </summary>
    public void PlayEffect()
    {
        Debug.Log("PLAY EFFECT1");
        StartCoroutine(PlayEffectwithDelay());
        Debug.Log("PLAY EFFECT");
    }

    IEnumerator PlayEffectwithDelay()
    {   
        for (int i = 0; i < NUMBER_OF_TRAILS; i++)
        {
            moveRef[i].startPos = endPos[i].position + Vector3.up * 30;
            effectInstance[i].SetActive(true);
            Debug.Log("PLAY EFFECT 2" + effectInstance[i].name);
            yield return new WaitForSeconds(0.3f);
        }

    }
    void Update()
    {

    }
}
