/*
 * Moves the worker between counter points along precomputed routes. MoveCharacter picks the target
 * point and the route row for the current position, and then ActionMove and Update walk the route
 * one spawn point at a time. Each arrival advances routeStep and fetches the next point. Running
 * past the route's end stops the walk and records the target as IndexPos.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

/// <summary>
/// Walks the worker along a fixed route of spawn points. IndexPos is where it stands: 0 is the
/// start, and 1 to 4 mean it has reached POINT1 to POINT4. routeStep is the step on the route, and
/// is -1 when idle.
/// </summary>
public class MainChar : MonoBehaviour
{
    private CheckPoint _checkPoint;
    private int routeStep;
    private int currentPos;
    private int nextPos;
    public int IndexPos;

    private int[] LstPositionMove;
    public int CurrentIndexTouch;

    private Vector2 WalkData;
    [SerializeField] private RectTransform[] LstSpawnpoint = default;
    private bool isMove = false;

    private void OnEnable()
    {
        routeStep = -1;
        IndexPos = 0;
    }

    /// <summary>
    /// Indexes 0 to 3 select POINT1 to POINT4; any other index keeps the previous target.
    /// </summary>
    public void MoveCharacter(int _index)
    {
        // A tap while walking starts the new route from its first step.
        routeStep = -1;
        switch (_index)
        {
            case 0:
                _checkPoint = CheckPoint.POINT1;
                break;
            case 1:
                _checkPoint = CheckPoint.POINT2;
                break;
            case 2:
                _checkPoint = CheckPoint.POINT3;
                break;
            case 3:
                _checkPoint = CheckPoint.POINT4;
                break;
        }
        CurrentIndexTouch = _index;
        GenerateListPosition();
        ActionMove();
    }

    /// <summary>
    /// Routes come from Common tables keyed first by where the worker stands and then by the tapped
    /// index. An IndexPos outside 0 to 4 keeps the old route.
    /// </summary>
    private void GenerateListPosition()
    {
        switch (IndexPos)
        {
            case 0:
                LstPositionMove = Common.LstWaitToPoint[CurrentIndexTouch];
                break;
            case 1:
                LstPositionMove = Common.LstPoint1ToPoint[CurrentIndexTouch];
                break;
            case 2:
                LstPositionMove = Common.LstPoint2ToPoint[CurrentIndexTouch];
                break;
            case 3:
                LstPositionMove = Common.LstPoint3ToPoint[CurrentIndexTouch];
                break;
            case 4:
                LstPositionMove = Common.LstPoint4ToPoint[CurrentIndexTouch];
                break;
        }
    }

    private void Update()
    {
        if (isMove)
        {
            // Walks at 10 units per second and treats being within 0.1 as arrived.
            transform.position = Vector2.MoveTowards(transform.position, WalkData, 10f * Time.deltaTime);
            if ((Vector2.Distance(transform.position, WalkData)) <= 0.1f)
            {
                ActionMove();
            }
        }
    }

    /// <summary>
    /// Example with route {2, 5}: the first call moves to step 0 (spawn 2), arrival moves to step 1
    /// (spawn 5), and the next arrival runs past the end. Walking then stops and IndexPos becomes
    /// the target.
    /// </summary>
    private void ActionMove()
    {
        CheckDirection();
        Debug.LogError(routeStep);

        if (routeStep != -1)
        {
            WalkData = NextPos();

            isMove = true;
        }
        else
        {
            isMove = false;
            CheckTargetAction();
        }
    }

    private void CheckTargetAction()
    {
        switch (_checkPoint)
        {
            case CheckPoint.POINT1:
                IndexPos = 1;
                break;
            case CheckPoint.POINT2:
                IndexPos = 2;
                break;
            case CheckPoint.POINT3:
                IndexPos = 3;
                break;
            case CheckPoint.POINT4:
                IndexPos = 4;
                break;
        }
    }

    /// <summary>
    /// Every IndexPos from 0 to 4 returns the spawn point named by the current route step; other
    /// values return the origin.
    /// </summary>
    private Vector2 NextPos()
    {
        switch (IndexPos)
        {
            case 0:
                return LstSpawnpoint[LstPositionMove[routeStep]].position;
            case 1:
                return LstSpawnpoint[LstPositionMove[routeStep]].position;
            case 2:
                return LstSpawnpoint[LstPositionMove[routeStep]].position;
            case 3:
                return LstSpawnpoint[LstPositionMove[routeStep]].position;
            case 4:
                return LstSpawnpoint[LstPositionMove[routeStep]].position;
            default:
                return new Vector2(0, 0);
        }
    }

    /// <summary>
    /// Advances one step. Past the end, routeStep goes back to -1, which ActionMove reads as
    /// arrival.
    /// </summary>
    private void CheckDirection()
    {
        routeStep++;
        if (routeStep < LstPositionMove.Length)
        {
            nextPos = LstPositionMove[routeStep];
            currentPos = nextPos;
        }
        else
        {
            routeStep = -1;
        }
    }
}
