// A stand-in for the Unity engine, not the engine: meshes, colliders, rays, the camera and the
// other components that the game's scripts call, each in its plainest form.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Mesh
    {
        Vector3[] vertexArray = new Vector3[0], normalArray = new Vector3[0];
        int[] triangleArray = new int[0];

        public Vector3[] vertices { get => (Vector3[])vertexArray.Clone(); set => vertexArray = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])normalArray.Clone(); set => normalArray = (Vector3[])value.Clone(); }
        public int[] triangles { get => (int[])triangleArray.Clone(); set => triangleArray = (int[])value.Clone(); }

        internal float radius => vertexArray.Length == 0 ? 0 : vertexArray.Max(v => v.magnitude);
    }

    public class MeshFilter : Component
    {
        Mesh ownMesh;
        public Mesh sharedMesh;

        /// <summary>The filter's own copy of the shared mesh, made on first read.</summary>
        public Mesh mesh => ownMesh ??= new Mesh
        {
            vertices = sharedMesh.vertices, normals = sharedMesh.normals, triangles = sharedMesh.triangles
        };
    }

    /// <summary>Overlaps are found by bounding spheres about the object's position.</summary>
    public abstract class Collider : Component
    {
        internal abstract float boundingRadius { get; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float boundingRadius => radius;
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        internal override float boundingRadius => sharedMesh?.radius ?? 0;
    }

    public class Rigidbody : Component
    {
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = Vector3.Normalize(direction); }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public int triangleIndex;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest triangle of any active mesh collider that the ray crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (MeshCollider meshCollider in Object.FindObjectsOfType<MeshCollider>())
            {
                if (meshCollider.sharedMesh == null) continue;
                Vector3[] world = meshCollider.sharedMesh.vertices.Select(meshCollider.transform.TransformPoint).ToArray();
                int[] triangles = meshCollider.sharedMesh.triangles;
                for (int n = 0; n < triangles.Length / 3; n++)
                {
                    float distance = Cross(ray, world[triangles[3 * n]], world[triangles[3 * n + 1]], world[triangles[3 * n + 2]]);
                    if (distance < hit.distance)
                        hit = new RaycastHit { collider = meshCollider, triangleIndex = n, distance = distance };
                }
            }
            return hit.collider != null;
        }

        /// <summary>How far along the ray it crosses the triangle, or MaxValue where it misses.</summary>
        static float Cross(Ray ray, Vector3 a, Vector3 b, Vector3 c)
        {
            Vector3 edge1 = b - a, edge2 = c - a;
            Vector3 p = Vector3.Cross(ray.direction, edge2);
            float determinant = Vector3.Dot(edge1, p);
            if (Math.Abs(determinant) < 1e-8f) return float.MaxValue;
            Vector3 s = ray.origin - a;
            float u = Vector3.Dot(s, p) / determinant;
            Vector3 q = Vector3.Cross(s, edge1);
            float v = Vector3.Dot(ray.direction, q) / determinant;
            float distance = Vector3.Dot(edge2, q) / determinant;
            return u < 0 || v < 0 || u + v > 1 || distance <= 0 ? float.MaxValue : distance;
        }
    }

    /// <summary>Looks along its forward (+z) with 60 degrees of vertical view on an 800 x 600 screen.</summary>
    public class Camera : Component
    {
        internal const float screenWidth = 800, screenHeight = 600;

        public Ray ScreenPointToRay(Vector3 pixel)
        {
            float height = (float)Math.Tan(Math.PI / 6);
            var local = new Vector3((pixel.x / screenWidth * 2 - 1) * height * screenWidth / screenHeight,
                (pixel.y / screenHeight * 2 - 1) * height, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Light : Component
    {
        public float intensity = 1;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
