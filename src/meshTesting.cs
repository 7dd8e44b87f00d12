/*
 * While the left mouse button is held, each frame pushes the triangle under the cursor outward
 * along its vertex normals by amount. The changed vertex array is written back to this object's
 * MeshFilter mesh.
 */
using UnityEngine;

public class meshTesting : MonoBehaviour
{
    public float amount = 1;
    public Camera cam;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector3[] vertices = mesh.vertices;
        Vector3[] normals = mesh.normals;
        
        if (Input.GetMouseButton(0))
        {
            RaycastHit hit;

            if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
            {
                MeshCollider meshCollider = hit.collider as MeshCollider;
                if ((meshCollider == null) || (meshCollider.sharedMesh == null))
                {
                    return;
                }

                Debug.Log("Hit Tri : " + hit.triangleIndex);
                // Triangle n is read as vertices 3n to 3n+2, so triangle 5 moves vertices 15, 16
                // and 17. The index array of the mesh is not used.
                int idx = (hit.triangleIndex * 3);
                vertices[idx] += normals[idx] * amount;
                vertices[idx + 1] += normals[idx + 1] * amount;
                vertices[idx + 2] += normals[idx + 2] * amount;
                // The vertex array obtained from the mesh is a copy, so edits appear only once it
                // is assigned back here.
                mesh.vertices = vertices;

            }
        }
    }
}
