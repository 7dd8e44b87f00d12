/*
 * Mine button hook: on each click it looks up the GlobalEnergyState again and selects a Mine for
 * placement.
 */
using UnityEngine;
using UnityEngine.UI;

public class MineButton : MonoBehaviour
{
    GlobalEnergyState ges;

    void Start()
    {
        ges = FindObjectOfType<GlobalEnergyState>();
    }

    void Update()
    {
        
    }

    public void createMineButton() {
        ges = FindObjectOfType<GlobalEnergyState>();
        ges.createMineButton();
    }
}
