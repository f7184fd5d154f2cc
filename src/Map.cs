using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The floor's walk graph: LstNodePostion[id] is the anchored position of node id. Ids run along a
/// row of Columns nodes and grow by Columns a row upward, so CustomerObject.CheckDirection reads a
/// rise of a row or more as walking up. Positions not set in the scene are laid on the grid.
/// </summary>
public class Map : MonoBehaviour
{
    public const int Columns = 28;
    public const int Rows = 8;
    public List<Vector2> LstNodePostion = new List<Vector2>();
    public Vector2 Origin = new Vector2(-540f, -400f);
    public Vector2 CellSize = new Vector2(40f, 100f);

    void Awake()
    {
        for (int id = LstNodePostion.Count; id < Columns * Rows; id++)
            LstNodePostion.Add(Origin + new Vector2(id % Columns * CellSize.x, id / Columns * CellSize.y));
    }
}
