using UnityEngine;
using UnityEngine.UI;

public class SolarPanel : BuildingBase
{
    /// <summary>
    /// Peak output when the tile faces the sun directly; this is halved again in updateAllValues.
    /// </summary>
    private float baseEnergy = 200.0f;

    ParticleSystem offLights;
    void Start()
    {
        offLights = this.gameObject.GetComponent<ParticleSystem>();
        this.isDisabled = false;
    }

    void Update()
    {
        if (isDisabled)
        {
            if (!offLights.isPlaying)
            {
                offLights.Play();
            }
        }
        else
        {
            offLights.Stop();
        }

    }

    /// <summary>
    /// Output scales with how squarely the tile faces the sun and is clamped to zero on the far
    /// side.
    /// </summary>
    public float getEnergyMade(Vector3[] normals, Vector3 sunDir)
    {
        // Three entries per triangle, so tile n reads entry n*3; e.g. tile 4 reads index 12.
        Vector3 normalToTile = normals[tile * 3];
        // The normal is in the planet's mesh space, so it is turned into world space as a direction,
        // like sunDir.
        normalToTile = transform.parent.TransformDirection(normalToTile);
        // Negated because sunDir points away from the light, so a tile facing the light gives a
        // positive dot product.
        float energy = -1.0f * Vector3.Dot(normalToTile, sunDir);
        return Mathf.Max(0,energy * baseEnergy);
    }

}
