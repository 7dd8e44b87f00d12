/*
 * Rocket button hook: finds the GlobalEnergyState and asks it to pay for one rocket step.
 */
using UnityEngine;
using UnityEngine.UI;

public class RocketProgressScript : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void RocketProgressButton() {
        GlobalEnergyState ges = FindObjectOfType<GlobalEnergyState>();
        ges.buildRocketButton();
    }
}
