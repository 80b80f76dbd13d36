/*
 * Builds the current mission. CreateLevel instantiates a LevelData prefab chosen by episode and
 * level, then places the player and points the guide arrow and free look camera. It also sets the
 * doors, resets the hint count and passes the level's hints to the HintManager, and logs a start
 * event to analytics.
 */
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSpawner : MonoBehaviour
{

    public LevelData[] levelEp1;
    public LevelData[] levelEp2;
    public LevelData[] levelEp3;


    LevelData currentLevelObject;

    public GameObject Player;
    public GameObject cctvs;
    public DoorManager doorManager;

    [SerializeField]
    bool is_test;

    [SerializeField]
    int levelToStart;

    public void CreateLevel()
    {
        // Test mode uses levelToStart directly as a zero-based index into levelEp1 and writes that
        // same number to CurrLevel, unlike getLevel, which subtracts 1.
        if (is_test)
        {
            Constant.CurrLevel = levelToStart;
            currentLevelObject = Instantiate(levelEp1[levelToStart]).GetComponent<LevelData>();
            currentLevelObject.name = levelEp1[levelToStart].name;
            
        }
        else
        {
            currentLevelObject = Instantiate(getLevel()).GetComponent<LevelData>();
            currentLevelObject.name = getLevel().name; 
        }
        // The arrow keeps its previous target when the level gives none.
        if (currentLevelObject.firstTargetForArrow != null)
        {
            Player.GetComponent<PlayerContoller>().myArrow.target = currentLevelObject.firstTargetForArrow;
        }

        Player.GetComponent<PlayerContoller>().myArrow.shouldFollowInYAxis = currentLevelObject.ShouldArrowFollowinYAxis;
        Player.transform.position = currentLevelObject.PlayerStartPosition.position;
        Player.transform.rotation = currentLevelObject.PlayerStartPosition.rotation;
        FindObjectOfType<UnityStandardAssets.Cameras.FreeLookCam>().m_LookAngle = currentLevelObject.cameraStartLookAngle;
        FindObjectOfType<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltAngle = currentLevelObject.cameraStartTileAngle;
        doorManager.setDoorState(currentLevelObject.doors_state);
        Constant.HintCount = 0;
        GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>().ShowHint(currentLevelObject.Hints);
        GA_Manager.LogProgressionEvent(GAProgressionStatus.Start, "Neighbour", "Episode", "Mission" + Constant.CurrLevel);
    }


    /// <summary>
    /// Levels are numbered from 1, so CurrEP 2 with CurrLevel 3 picks levelEp2[2]. Any episode
    /// other than 2 or 3 uses levelEp1.
    /// </summary>
    LevelData getLevel()
    {
        switch (Constant.CurrEP)
        {
            case 1:
                return levelEp1[Constant.CurrLevel - 1];
               
            case 2:
                return levelEp2[Constant.CurrLevel - 1];
            case 3:
                return levelEp3[Constant.CurrLevel - 1];

            default:
                return levelEp1[Constant.CurrLevel - 1];
        }
    }

    
}
