/*
 * A living pod building; its constructor sets a consumption of 5 and registers it with the given
 * GlobalEnergyState.
 */
using UnityEngine;
using UnityEngine.UI;

public class House : BuildingBase
{
    protected int materialCost = 5;

    public House(GlobalEnergyState ges) : base(ges) {

        isDisabled = false;
        energyConsumption = 5.0f;
        energyCreation = 0.0f;
        energyStorage = 0.0f;

        ges.RegisterBuilding(this);
    }
    void Start()
    {
    }

    void Update()
    {
        
    }
}
