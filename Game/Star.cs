using UnityEngine;

/// <summary>
/// Five-point talent chart drawn as a mesh fan like Polygon: point i lies on a spoke turned
/// 360/5*i degrees clockwise from straight up, its offset measured along that spoke.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class Star : MonoBehaviour
{
	public struct Point
	{
		public Vector3 offset;
	}
	
	public Point[] points = new Point[5];
	
	Mesh mesh;
	
	void Awake()
	{
		GetComponent<MeshFilter>().mesh = mesh = new Mesh();
		mesh.name = "Star Mesh";
	}
	
	public void UpdateStar()
	{
		// Vertex 0 is the center; vertices 1..n are the points, and the last triangle closes back
		// on vertex 1.
		Vector3[] vertices = new Vector3[points.Length + 1];
		int[] triangles = new int[points.Length * 3];
		float angle = -360f / points.Length;
		for (int i = 0; i < points.Length; i++)
		{
			vertices[i + 1] = Quaternion.Euler(0, 0, angle * i) * points[i].offset;
			triangles[i * 3 + 1] = i + 1;
			triangles[i * 3 + 2] = i + 2;
		}
		triangles[triangles.Length - 1] = 1;
		mesh.vertices = vertices;
		mesh.triangles = triangles;
	}
}
