/*
 * Inspector-filled holder for UI and atlas objects and the loaded data tables the game manager
 * reads, such as ending.dataArray used by EnterPart_Open_C. It has no logic of its own.
 */
using UnityEngine;
using LitJson;

public class GameManager_DataLoad : MonoBehaviour
{
    #region PublicClass
    public GameObject[] UIList;

    public GameObject[] AtlasList;
    /// <summary>
    /// Static, so Unity does not serialize it from the inspector, and all instances share one
    /// array.
    /// </summary>
    public static Spine.Unity.SkeletonDataAsset[] SpineSkeletonAnimList;
    
    public Info_Day info_Day;
    public Info_Character info_Character;
    public Info_Talk info_Talk;
    public Info_Quest info_Quest;
    public Result_Response result_response;
    public Result_Close_Response result_close_response;
    public Scenario_Open scenario_Open;
    public Scenario_Close scenario_Close;
    public Info_Hint hint;
    public Info_Book_Zombie zombie_Book;
    public Info_Tutorial tutorial;
    public Ending ending;
    public Translate Translate;
    public Ending_Collect ending_Collect;
    public Infinity_Mode infinity_Day;
    public Infinity_Item infinity_Item;




    #endregion

    #region PrivateClass

    #endregion
}
