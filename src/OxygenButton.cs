/*
 * Oxygen button hook: finds the GlobalEnergyState and selects AirStorage for the next placement.
 */
using UnityEngine;
using UnityEngine.UI;

public class OxygenButton : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void CreateOxyGen() {
        GlobalEnergyState ges = FindObjectOfType<GlobalEnergyState>();
        ges.createOxygenButton();
    }
}
