/*
 * Solar panel button hook: finds the GlobalEnergyState and selects a SolarPanel for the next
 * placement.
 */
using UnityEngine;
using UnityEngine.UI;

public class SolarPanelButton : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void createSolarButton() {
        GlobalEnergyState ges = FindObjectOfType<GlobalEnergyState>();
        ges.createSolarButton();
    }

}
