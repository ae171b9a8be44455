/*
 * Builds a filled polygon mesh for value charts: setValue caps each value at 1, stores the array
 * and redraws. Draw makes a fan whose centre is vertex 0 at the origin and whose rim vertices lie
 * on evenly spaced rays from the top, each at max times its value, so currentValues needs at least
 * numberOfPoints entries.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class Polygon : MonoBehaviour
{
    public int numberOfPoints = 3;
    public float[] currentValues;
    public float max;

    Mesh mesh;
    Vector3[] vertices;
    int[] triangles;

    void Awake()
    {
        if (numberOfPoints < 3)
            Debug.LogError("Can not less than 3!");
        GetComponent<MeshFilter>().mesh = mesh = new Mesh();
        mesh.name = "Polygon Mesh";
    }

    public void setValue(float[] values)
    {
        // check values can not more than maximum
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] > 1f)
            {
                values[i] = 1f;
            }
        }

        currentValues = values;
        Draw();
    }

    void Draw()
    {
        vertices = new Vector3[numberOfPoints + 1];
        triangles = new int[numberOfPoints * 3];

        // the angle between each vertices
        float angle = -360f / numberOfPoints;
        // create a first vertice as the maximum
        Vector3 v = new Vector3(0, max, 0);

        // add all points into vertices array
        for (int i = 1, r = 0; i < vertices.Length; i++)
        {
            vertices[i] = Quaternion.Euler(0, 0, angle * (i - 1)) * v * currentValues[i - 1];

            triangles[r + 1] = i;
            triangles[r + 2] = i + 1;
            r += 3;
        }
        // Each triangle joins the centre, left at index 0 by default, with rim vertices i and i +
        // 1; the last would point past the rim, so its closing index is set back to 1.
        triangles[triangles.Length - 1] = 1;
        mesh.vertices = vertices;
        mesh.triangles = triangles;
    }
}
