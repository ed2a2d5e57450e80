/*
 * Rotates a particle mesh so that it faces whichever camera is rendering it.
 */
using UnityEngine;

[RequireComponent (typeof (ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{
    Mesh mesh;
    Vector3[] vertices;
    Vector3[] rvertices;

    void Awake()
    {
        // Works on a copy of the renderer's mesh so the shared asset is not changed. The original
        // vertices are kept separately as the fixed source for each frame's rotation.
        mesh = (Mesh)Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
        GetComponent<ParticleSystemRenderer>().mesh = mesh;

        vertices = new Vector3[mesh.vertices.Length];
        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i] = mesh.vertices[i];
        }
        rvertices = new Vector3[vertices.Length];
    }

    void OnWillRenderObject()
    {
        if (mesh == null || Camera.current == null)
            return;

        Quaternion cameraOrientation = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        // Each vertex is first turned to the camera's orientation and then by the inverse of this
        // object's rotation, which cancels that rotation out.
        Quaternion invparentOrientation = Quaternion.Inverse(transform.rotation);
        for (int i = 0; i < rvertices.Length; i++)
        {
            rvertices[i] = cameraOrientation * vertices[i];
            rvertices[i] = invparentOrientation * rvertices[i];
        }

        mesh.vertices = rvertices;
    }
}
