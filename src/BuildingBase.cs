/*
 * Shared base for every placed building. It holds the energy figures, the tile index the building
 * sits on and an on/off flag. GlobalEnergyState reads the flag through getDisabled when it totals
 * drain and production each frame, and its toggle paths flip the flag through disableBuilding and
 * enableBuilding.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingBase : MonoBehaviour
{
    protected float energyConsumption;
    protected float energyCreation;
    protected float energyStorage;
    public ParticleSystem offSystem;
    

    public int tile;

    protected bool isDisabled;

    public BuildingBase() {
    }

    public BuildingBase(GlobalEnergyState ges)
    {
        ges.RegisterBuilding(this);
    }

    public float EnergyCreation
    {
        get { return energyCreation;  }
        set { energyCreation = value; }
    }
    public float EnergyConsumption
    {
        get { return energyConsumption;  }
        set { energyConsumption = value; }
    }
    public float EnergyStorage
    {
        get { return energyStorage;  }
        set { energyStorage = value; }
    }

    public bool getDisabled() {
        return this.isDisabled;
    }

    public void disableBuilding() {
        isDisabled = true;
    }

    public void enableBuilding() {
        isDisabled = false;

    }
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void setTile(int tile) {
        this.tile = tile;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Destroy(this) removes only this component, not the building's GameObject.
        Destroy(this);
    }

}
