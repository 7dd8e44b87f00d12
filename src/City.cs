/*
 * Marks the starting base building, which GlobalEnergyState places free on tile 500.
 */
using UnityEngine;
using UnityEngine.UI;

public class City : BuildingBase
{
    void Start()
    {
    }

    void Update()
    {
        
    }
}
