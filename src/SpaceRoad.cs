using UnityEngine;

/// <summary>
/// In the editor, draws a red grid in the vertical x–y plane. Seven lines run 1 apart along y,
/// covering the height between the start and end points. Six cross lines sit at fifths of that
/// height. x and z are world values, so the grid follows the road in y only.
/// </summary>
public class SpaceRoad : RoadBase
{
    private float deltaX = 0;
    private float deltaY = 0;
    private float roadLength;

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        roadLength = endPointTran.position.y - startPointTran.position.y;

        deltaX = 1f;
        deltaY = roadLength / 5;
        for (int i = -3; i < 4; i++) //line
        {
            Gizmos.DrawLine(new Vector3(i * deltaX, transform.position.y, 0), new Vector3(i * deltaX, roadLength + transform.position.y, 0));
        }
        for (int i = 0; i < 6; i++) //col
        {
            Gizmos.DrawLine(new Vector3(-3, i * deltaY + transform.position.y, 0), new Vector3(3, i * deltaY + transform.position.y, 0));
        }

    }
}
