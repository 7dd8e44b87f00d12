/*
 * Oxygen building whose ParticleSystem plays while disabled and stops while enabled;
 * GlobalEnergyState turns energy into oxygen on its behalf.
 */
using UnityEngine;
using UnityEngine.UI;

public class OxygenStore : BuildingBase
{
    ParticleSystem offLights;
    void Start()
    {
        offLights = this.gameObject.GetComponent<ParticleSystem>();
    }

    void Update()
    {
        if (isDisabled)
        {
            if (!offLights.isPlaying)
            {
                offLights.Play();
            }
        }
        else
        {
            offLights.Stop();
        }

    }
}
