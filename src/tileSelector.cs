/*
 * Turns clicks on this object's mesh collider into triangle indices for the GlobalEnergyState,
 * which then builds or toggles on that tile. placeObject spawns a building prefab on a chosen
 * triangle, facing out along the summed vertex normals and parented to this object, and returns
 * the component it adds. When any collider enters the trigger, a copy of a shared particle source
 * is played at that collider, and a coroutine removes it five seconds later. myParticle and
 * particleInstance carry the effect from the trigger handler to the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tileSelector : MonoBehaviour
{
    public Camera cam;
    public GameObject tempItem;
    public int spawn;
    public GlobalEnergyState globalVals;
    public float lift;
    public GameObject battery;
    public GameObject city;
    public GameObject mine;
    public GameObject solar;
    public GameObject airTank;
    public GameObject house;
    public GameObject myParticle;
    public GameObject particleInstance;
    Mesh mesh;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any value set in the Inspector. Update needs this lookup to have found an
        // object before the first click.
        globalVals = FindObjectOfType<GlobalEnergyState>();
    }

    // Update is called once per frame
    void Update()
    {
        // Fires only on the frame the button goes down, so each click causes one build-or-toggle
        // call.
        if(Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;

            if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
            {
                MeshCollider meshCollider = hit.collider as MeshCollider;
                // triangleIndex is meaningful only for a MeshCollider that has a mesh, so hits on
                // other colliders are ignored.
                if ((meshCollider == null) || (meshCollider.sharedMesh == null))
                {
                    return;
                }

                // The selection is stored before the call so the state already holds the new tile
                // when buildOrToggle runs.
                globalVals.CurrentSelectedTriangle = hit.triangleIndex;
                globalVals.buildOrToggle(hit.triangleIndex);

            }
        }
    }

    /// <summary>
    /// Per-vertex normals of the collider's mesh, in local space.
    /// </summary>
    public Vector3[] getNormals()
    {
        return GetComponent<MeshCollider>().sharedMesh.normals;
    }

    /// <summary>
    /// This is the object's pivot position in world space, not the centre of its mesh bounds.
    /// </summary>
    public Vector3 GetCenter()
    {
        return GetComponent<MeshCollider>().transform.position;
    }

    public Transform getParentTrans()
    {
        // The object must have a parent, or this access throws.
        return gameObject.transform.parent.transform;
    }

    public BuildingBase placeObject(int tile, GlobalEnergyState.EnumBuilding building)
    {
        int idx = (tile * 3);
        // While angle stays 0, angleRotation is the identity and finalRotation equals
        // faceRotation.
        float angle = 0;


        Mesh mesh = GetComponent<MeshCollider>().sharedMesh;


        Vector3[] normals = mesh.normals;
        Vector3[] vertices = mesh.vertices;

        // The sum is not normalized, and TransformDirection keeps its length. Three equal unit
        // normals give length 3, which places the building 3 × lift off the face.
        Vector3 faceNormal = normals[idx] + normals[idx +1] + normals[idx + 2];

        faceNormal = transform.TransformDirection(faceNormal);
        // The prefab's forward axis is pointed along the face normal, with world up used to fix
        // its roll.
        Quaternion faceRotation = Quaternion.LookRotation(faceNormal, Vector3.up);
        Quaternion angleRotation = Quaternion.AngleAxis(angle, faceNormal);
        Quaternion finalRotation = angleRotation * faceRotation;


        // The centroid of the triangle in local space, converted below to world space, including
        // this object's scale.
        Vector3 center = (vertices[idx] + vertices[idx + 1] + vertices[idx + 2]) / 3.0f;
        center = transform.TransformPoint(center);

        // Every case spawns its prefab at the lifted centroid, parents it here so it turns with
        // this object, adds the matching component and records the tile. Only SolarPanel also
        // calls enableBuilding. Any other value spawns nothing and returns null.
        switch(building)
        {
            case (GlobalEnergyState.EnumBuilding.AirStorage):
                GameObject airGO = Instantiate(airTank, center + (faceNormal * lift), finalRotation);
                airGO.transform.parent = this.gameObject.transform;
                OxygenStore airComp = airGO.AddComponent<OxygenStore>();
                airComp.setTile(tile);
                return airComp;
            case (GlobalEnergyState.EnumBuilding.Battery):
                GameObject batteryGO = Instantiate(battery, center + (faceNormal * lift), finalRotation);
                batteryGO.transform.parent = this.gameObject.transform;
                Battery batteryComp = batteryGO.AddComponent<Battery>();
                batteryComp.setTile(tile);
                return batteryComp;
            case (GlobalEnergyState.EnumBuilding.City):
                GameObject cityGO = Instantiate(city, center + (faceNormal * lift), finalRotation);
                cityGO.transform.parent = this.gameObject.transform;
                City cityComp = cityGO.AddComponent<City>();
                cityComp.setTile(tile);
                return cityComp;
            case (GlobalEnergyState.EnumBuilding.House):
                GameObject houseGO = Instantiate(house, center + (faceNormal * lift), finalRotation);
                houseGO.transform.parent = this.gameObject.transform;
                House houseComp = houseGO.AddComponent<House>();
                houseComp.setTile(tile);
                return houseComp;
            case (GlobalEnergyState.EnumBuilding.Mine):
                GameObject mineGO = Instantiate(mine, center + (faceNormal * lift), finalRotation);
                mineGO.transform.parent = this.gameObject.transform;
                Mine mineComp = mineGO.AddComponent<Mine>();
                mineComp.setTile(tile);
                return mineComp;
            case (GlobalEnergyState.EnumBuilding.SolarPanel):
                GameObject solarGO = Instantiate(solar, center + (faceNormal * lift), finalRotation);
                solarGO.transform.parent = this.gameObject.transform;
                SolarPanel solarComp = solarGO.AddComponent<SolarPanel>();
                solarComp.setTile(tile);
                solarComp.enableBuilding();
                return solarComp;
        }
        return null;
    }

    /// <summary>
    /// Every collider that enters counts as an impact, because nothing about it is checked.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        
        Debug.Log("ENTERED");
        GameObject cometObj = other.gameObject;
        // Found once and kept, since the source is hidden between impacts and Find sees active
        // objects only; it is shown again for each impact.
        if (myParticle == null) myParticle = GameObject.Find("RocketEffects");
        myParticle.SetActive(true);
        myParticle.transform.position = cometObj.transform.position;

        // The copy takes the active state and impact position just given to the source, so it
        // appears where the collider was.
        particleInstance = Instantiate(myParticle);
        // Each impact starts its own run of the coroutine.
        StartCoroutine("cometParticles");
    }

    IEnumerator cometParticles()
    {
        Debug.Log("in the iterator");
        // Kept before the wait, since a later impact replaces particleInstance with its own copy.
        GameObject myInstance = particleInstance;
        yield return new WaitForSeconds(5.0f);
        Debug.Log("in the iterator after yeild");
        // Hides the shared source once more, five seconds after this impact.
        myParticle.SetActive(false);
        // Removes only the copy made for this impact.
        Destroy(myInstance);
    }

}
