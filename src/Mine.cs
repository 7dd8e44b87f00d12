/*
 * A metal mine that plays its particle system while disabled and stops it while enabled, checking
 * its flag every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mine : BuildingBase
{
    protected int materialCost = 10;

    private ParticleSystem offLights;
    public Mine() {
        isDisabled = false;
        energyConsumption = 10.0f;
        energyCreation = 0.0f;
        energyStorage = 0.0f;
        
    }

    public Mine(GlobalEnergyState ges) : base(ges) {
        isDisabled = false;
        energyConsumption = 10.0f;
        energyCreation = 0.0f;
        energyStorage = 0.0f;
    }

    /// <summary>
    /// Start needs a ParticleSystem on the same GameObject for Update to use, and it resets the
    /// mine to enabled with a consumption of 10, overwriting any state set before it ran.
    /// </summary>
    void Start()
    {
        offLights = this.gameObject.GetComponent<ParticleSystem>();
        isDisabled = false;
        energyConsumption = 10.0f;
        energyCreation = 0.0f;
        energyStorage = 0.0f;
        enableBuilding();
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
