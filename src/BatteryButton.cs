/*
 * UI hook for the battery button: on click it looks up the GlobalEnergyState in the scene again
 * and asks it to select the battery for the next placement.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatteryButton : MonoBehaviour
{
    GlobalEnergyState ges;

    void Start()
    {
        ges = FindObjectOfType<GlobalEnergyState>();
        Debug.Log("PRINTING FROM BUTTON: " + ges.GetInstanceID());


    }

    void Update()
    {
        
    }
    public void buttonClicked(int button) {
    }

    public void onButton() {
    }

    public void createBatteryButton() {
        ges = FindObjectOfType<GlobalEnergyState>();
        ges.createBatteryButton();
    }
    
}
