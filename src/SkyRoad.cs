/*
 * In the editor, draws a red grid on the road's ground plane. Seven lines run along z, 0.6 apart,
 * covering the distance between the start and end points. Six cross lines sit at fifths of that
 * length. x values are world values, so the grid follows the road in z only.
 */
using UnityEngine;

public class SkyRoad : RoadBase
{
    private float deltaX = 0;
    private float deltaZ = 0;
    private float roadLength;

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        roadLength = endPointTran.position.z - startPointTran.position.z;

        deltaX = 0.6f;
        deltaZ = roadLength / 5;
        for (int i = -3; i < 4; i++) //line
        {
            Gizmos.DrawLine(new Vector3(i * deltaX, 0, transform.position.z), new Vector3(i * deltaX, 0, roadLength + transform.position.z));
        }
        for (int i = 0; i < 6; i++) //col
        {
            Gizmos.DrawLine(new Vector3(-1.8f, 0, i * deltaZ + transform.position.z), new Vector3(1.8f, 0, i * deltaZ + transform.position.z));
        }

    }
}
