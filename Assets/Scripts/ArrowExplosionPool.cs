/*
 * Keeps a fixed set of inactive arrow explosion objects for reuse. Start loads a low or normal
 * prefab depending on the device flag, creates maxArrows copies, and caches each copy's
 * AudioSource and ParticleSystems in lists kept at the same index. GetPooledObject hands out the
 * first free slot. It exposes that slot's sound and particles through exploSoundSource and
 * particles, which are read after the call.
 */
using UnityEngine;
using System.Collections.Generic;


public class ArrowExplosionPool : MonoBehaviour
{
    public GameObject arrowExplosionPool;
    public List<GameObject> poolObjects;
    List<AudioSource> explosionAudioSources;
    public AudioSource exploSoundSource;
    List<ParticleSystem[]> ps;
    public ParticleSystem[] particles;
    public int maxArrows = 2;

    void Start()
    {
     if(SceneLoader.isLowerEndDevice)  arrowExplosionPool	=  Resources.Load("Particles/PlayerArrowExplosion_Low") as GameObject;
           else 	arrowExplosionPool	=  Resources.Load("Particles/PlayerArrowExplosion") as GameObject;
         
        poolObjects = new List<GameObject>();
        ps = new List<ParticleSystem[]>();
        explosionAudioSources = new List<AudioSource>();
        for (int i=0; i<maxArrows; i++)
        {
            GameObject arrowExplosion = GameObject.Instantiate(arrowExplosionPool) as GameObject;
            explosionAudioSources.Add(arrowExplosion.GetComponent<AudioSource>());
            ps.Add(arrowExplosion.GetComponentsInChildren<ParticleSystem>());
            arrowExplosion.SetActive(false);
            poolObjects.Add(arrowExplosion);
        }
    }

    public GameObject GetPooledObject()
    {
        for (int i = 0; i < poolObjects.Count; i++)
        {
            // Unity reports destroyed objects as null, so a destroyed slot is rebuilt in place and
            // its cached components are replaced.
            if (poolObjects[i] == null) // For objects destroyed through switching of scenes (Victory/NextLevel)
            {
                GameObject arrowExplosion = GameObject.Instantiate(arrowExplosionPool) as GameObject;
                arrowExplosion.SetActive(false);
                poolObjects[i] = arrowExplosion;
                explosionAudioSources[i] = arrowExplosion.GetComponent<AudioSource>();
                ps[i] = arrowExplosion.GetComponentsInChildren<ParticleSystem>();
                
                exploSoundSource = explosionAudioSources[i];
                particles = ps[i];

                return poolObjects[i];
            }

            // Returned objects stay inactive, so a slot counts as free until it is activated. Two
            // calls without activating it return the same object.
            if (!poolObjects[i].activeInHierarchy)
            {
                exploSoundSource = explosionAudioSources[i];
                particles = ps[i];

                return poolObjects[i];
            }

        }
        // When every slot is active no object is returned, and exploSoundSource and particles keep
        // their last values.
        return null;
    }
}
