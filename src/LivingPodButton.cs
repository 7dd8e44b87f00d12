/*
 * Living pod button hook: finds the GlobalEnergyState and selects a House for the next placement.
 */
using UnityEngine;
using UnityEngine.UI;

public class LivingPodButton : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void createLivingPodButton() {
        GlobalEnergyState ges = FindObjectOfType<GlobalEnergyState>();
        ges.createHouseButton();
    }
}
