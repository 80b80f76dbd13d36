/*
 * Per-level settings that LevelSpawner.CreateLevel reads to place the player, aim the camera and
 * arrow, set doors and supply hints.
 */
using UnityEngine;

public class LevelData : MonoBehaviour
{
    public bool ShouldArrowFollowinYAxis;
    public Transform firstTargetForArrow;
    public int cameraStartTileAngle;
    public int cameraStartLookAngle;
    public Transform PlayerStartPosition;
    public Transform playerTargetPosition;
    [TextArea(2, 20)]
    public string LevelDetail;
    public DOOR_STATE[] doors_state;
    public string[] Hints;
}
