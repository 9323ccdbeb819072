/*
 * Builds a flat strip mesh 2×Width wide along the chain of points and rebuilds it every frame, in
 * the editor too, while OnDrawGizmos draws the same outline in world space. Inner points get
 * mitred edge points, and Refresh stitches one quad per segment, each with its own copies of the
 * shared vertices so texture coordinates can restart.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class Road : MonoBehaviour
{
    public List<Transform> points = new List<Transform>();
    public float Width;
    public UnityEngine.Material Main;
    public float AdditionalUpPath;
    Mesh m;
    public void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        foreach(Transform g in points)
        {
            Gizmos.DrawSphere(g.position,0.2f);
        }
        List<Vector3> LinesRight = new List<Vector3>();
        List<Vector3> LinesLeft = new List<Vector3>();
        for(int i = 1;i<points.Count;i++)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawLine(points[i-1].position,points[i].position);
            // Vector2.Perpendicular turns the segment direction 90° counter-clockwise in the XY
            // plane, so the z of the points is ignored here.
            Vector3 Normal = Vector2.Perpendicular(points[i].position - points[i-1].position).normalized;
            Gizmos.DrawLine(points[i].position + Normal * Width, points[i].position - Normal * Width);
            Gizmos.DrawLine(points[i-1].position + Normal * Width , points[i-1].position - Normal * Width);
            if(i==1)
            {
                LinesRight.Add(points[i - 1].position + Normal * Width);
                LinesLeft.Add(points[i - 1].position - Normal * Width);
            }
            if(i<points.Count-1)
            {
                Vector3 NNorm = ((Vector3)Vector2.Perpendicular(points[i + 1].position - points[i].position).normalized + Normal).normalized * Width;
                Gizmos.color = Color.blue;
                float angle = Vector2.Angle(Normal, NNorm);
                NNorm = NNorm.normalized / Mathf.Cos(Mathf.Deg2Rad * angle) * Width;
                    LinesRight.Add(points[i].position + NNorm);
                    LinesLeft.Add(points[i].position - NNorm);
            }
            if (i == points.Count - 1)
            {
                LinesRight.Add(points[i].position + Normal * Width);
                LinesLeft.Add(points[i].position - Normal * Width);
            }
        }
        Gizmos.color = Color.cyan;
        for(int i = 1;i<LinesRight.Count;i++)
        {
            Gizmos.DrawLine(LinesRight[i-1],LinesRight[i]);
            Gizmos.DrawLine(LinesLeft[i - 1], LinesLeft[i]);
        }
    }
    /// <summary>
    /// Needs at least two points, or LinesLeft[0] throws. The same mesh is cleared and rebuilt on
    /// every call.
    /// </summary>
    public void Refresh()
    {
        if (m == null)
            m = new Mesh();
        m.Clear();
        List<Vector3> LinesRight = new List<Vector3>();
        List<Vector3> LinesLeft = new List<Vector3>();
        for (int i = 1; i < points.Count; i++)
        {
            Vector3 Normal = Vector2.Perpendicular(points[i].position - points[i - 1].position).normalized;
            if (i == 1)
            {
                // The first point has only one segment, so it uses that segment's normal unmitred;
                // the last point does the same below.
                LinesRight.Add(points[i - 1].position + Normal * Width - this.transform.position);
                LinesLeft.Add(points[i - 1].position - Normal * Width - this.transform.position);
            }
            if (i < points.Count - 1)
            {
                // The bisector of this and the next segment's normals is stretched by 1/cos of its
                // angle to Normal, so the corner stays Width from both segments: a 90° bend gives
                // a 45° angle and an offset of about 1.414×Width, and a straight run keeps Width.
                Vector3 NNorm = ((Vector3)Vector2.Perpendicular(points[i + 1].position - points[i].position).normalized + Normal).normalized * Width;
                float angle = Vector2.Angle(Normal, NNorm);
                NNorm = NNorm.normalized / Mathf.Cos(Mathf.Deg2Rad * angle) * Width;
                LinesRight.Add(points[i].position + NNorm - this.transform.position);
                LinesLeft.Add(points[i].position - NNorm - this.transform.position);
            }
            if (i == points.Count - 1)
            {
                LinesRight.Add(points[i].position + Normal * Width - this.transform.position);
                LinesLeft.Add(points[i].position - Normal * Width - this.transform.position);
            }
        }
        List<int> triangles = new List<int>();
        List<Vector3> vertices = new List<Vector3>();
        List<Vector2> uvs = new List<Vector2>();
        List<Vector3> normals = new List<Vector3>();
        normals.Add(Vector3.forward);
        normals.Add(Vector3.forward);
        // u is 0 on the left edge and 1 on the right; v starts at 0 and then counts distance along
        // each edge.
        vertices.Add(LinesLeft[0]);
        uvs.Add(new Vector2(0, 0)); 
        vertices.Add(LinesRight[0]);
        uvs.Add(new Vector2(1, 0));
        float currentL = 0;
        float currentR = 0;
        for (int i = 1; i < LinesLeft.Count; i++)
        {
            normals.Add(Vector3.forward);
            normals.Add(Vector3.forward);
            normals.Add(Vector3.forward);
            normals.Add(Vector3.forward);
            // Each segment adds four vertices: i*4-4 and i*4-3 are the previous pair's second copy
            // (the first pair when i is 1), and i*4-2 and i*4-1 are this pair, so the two
            // triangles cover one quad.
            triangles.Add(i*4-4);
            triangles.Add(i * 4-3);
            triangles.Add(i * 4 - 2);
            vertices.Add(LinesLeft[i]);
            vertices.Add(LinesRight[i]);

            currentL += Vector2.Distance(LinesLeft[i], LinesLeft[i - 1]);
            currentR += Vector3.Distance(LinesRight[i], LinesRight[i - 1]);
            uvs.Add(new Vector2(0, currentL));
            uvs.Add(new Vector2(1, currentR));
            triangles.Add(i * 4 - 3);
            triangles.Add(i * 4 - 1);
            triangles.Add(i * 4 - 2);
            vertices.Add(LinesLeft[i]);
            vertices.Add(LinesRight[i]);
            // Before the second copy, v is rebased so the longer edge restarts at 0 and the
            // shorter one keeps the difference as a negative value: currentL 3.0 and currentR 2.2
            // give v = -0.8 on the left and 0 on the right.
            if (currentL > currentR)
                {
                
                currentL = -(currentL-currentR);
                currentR = 0;
            }
            else
            {
                currentR = -(currentR-currentL);
                currentL = 0;
            }
            uvs.Add(new Vector2(0, currentL));
            uvs.Add(new Vector2(1, currentR));
        }
        // Vertices are assigned before triangles because the mesh checks triangle indices against
        // its current vertex count after Clear.
        m.vertices = vertices.ToArray();
        m.uv = uvs.ToArray();
        m.normals = normals.ToArray();
        m.triangles = triangles.ToArray();
        GetComponent<MeshFilter>().mesh = m;

    }
    void Start()
    {
        Refresh();
    }
    /// <summary>
    /// Because of ExecuteInEditMode this runs in the editor too, so moving a point updates the mesh
    /// at once.
    /// </summary>
    void Update()
    {
        Refresh();
    }
}
