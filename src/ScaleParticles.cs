/*
 * Scales an effect and every particle system under it by ScaleSize, once at start, relative to the
 * sizes captured in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScaleParticles : MonoBehaviour
{
    public float ScaleSize = 1.0f;
  
    /// <summary>
    /// A flat list in hierarchy order: each system's startSize, then its lengthScale and
    /// velocityScale when it has a renderer.
    /// </summary>
    private List<float> initialSizes = new List<float>();

    void Awake()
    {

        ParticleSystem[] particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem pSys in particleSystems)
        {
            initialSizes.Add(pSys.startSize);
  
            ParticleSystemRenderer pRenderer = pSys.GetComponent<ParticleSystemRenderer>();
            if (pRenderer)
            {
                initialSizes.Add(pRenderer.lengthScale);
                initialSizes.Add(pRenderer.velocityScale);
            }
        }
    }

    void Start()
    {
        gameObject.transform.localScale = new Vector3(ScaleSize, ScaleSize, ScaleSize);
        int count = 0;
        ParticleSystem[] particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem pSys in particleSystems)
        {
            // Start reads the list back in the same order Awake filled it, so the set of systems
            // must not change between the two calls. For example, system A with a renderer and B
            // without give [A size, A length, A velocity, B size], and ScaleSize 2 doubles each
            // value.
            pSys.startSize = initialSizes[count++] * ScaleSize;
 
            ParticleSystemRenderer pRenderer = pSys.GetComponent<ParticleSystemRenderer>();
            if (pRenderer)
            {
                pRenderer.lengthScale = initialSizes[count++] * ScaleSize;
                pRenderer.velocityScale = initialSizes[count++] * ScaleSize;

             }
        }
    }
   
}
