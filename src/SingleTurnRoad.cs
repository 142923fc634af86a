/*
 * A road with one path manager, which Section.SetPathData initialises.
 */
using UnityEngine;

public class SingleTurnRoad : RoadBase
{
    public RoadPathManager roadPathManager;
}
