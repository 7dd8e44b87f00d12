/*
 * Marks a battery building; it adds no behaviour to BuildingBase itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Battery : BuildingBase
{
    void Start()
    {
    }

    void Update()
    {
        
    }
}
