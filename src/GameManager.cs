/*
 * Holds shared game state in one process-wide object: the selected truck, car, color, tyre,
 * sticker, addon, light, smiley and background indices, stored positions and screen coordinates,
 * and flags that track each cleaning and repair step. Every field is public and is read or written
 * through GameManager.Instance, which creates the object on first access and returns that same
 * object afterwards. Nothing here resets the fields, so values stay as last set for as long as the
 * static instance lives.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// A plain C# class rather than a MonoBehaviour, so it is not attached to any scene object.
/// </summary>
public class GameManager
{
	
	#region VARIABLES
	
	/// <summary>
	/// These defaults are the values the singleton carries until other code assigns new ones.
	/// </summary>
	public int i_TruckNo = 1;
	public int i_TruckColorNo = 3;
	
	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;
	
	public bool b_FirstTimeGame = false;
	public bool b_IsFirstTime = false;
	public bool b_ratingDialogShown = false;
	
	//CAR
	public bool b_OneDirtDone = false;
	public bool b_TwoDirtDone = false;
	public bool b_ThreeDirtDone = false;
	public bool b_FourDirtDone = false;
	public bool b_FiveDirtDone = false;
	public bool b_SixDirtDone = false;
	public bool b_DirstCompleted = false;
	
	public bool b_SecondTyreDone = false;
	public bool b_ThirdTyreDone = false;
	public bool b_FirstTyreDone = false;
	public bool b_AllTyreDone = false;
	
	public bool b_SoapFirstPos = false;
	public bool b_SoapCompleted = false;
	public bool b_SoapUpdateStopper = false;
	
	public bool b_WaterShowerDone = false;
	public bool b_WaterShowerFirst = false;
	public bool b_WaterCompleted = false;
	
	public bool b_TowelDone = false;
	public bool b_TowelCompleted = false;
	
	public bool b_ShinerDone = false;
	public bool b_ShinerCompleted = false;
	
	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;
	
	public bool b_CrackFirstDone = false;
	public bool b_CrackSecondDone = false;
	public bool b_AllCrackDone = false;
	
	public bool b_ExitDialogEnable = false;
	
	public bool b_BtnEnabled = false;
	
	public int i_SelectedSticker = 0;
	public int i_SelectedAddon = 0;
	public int i_SelectedLight = 0;
	
	//SmileyPointHolder
	public int i_SelectedSmiley = 0;
	public int i_SelectedBg = 0;
	public int count = 0;
	
	public float f_StickerX = 0;
	public float f_StickerY = 0;
	
	public float f_SmileyX = 0;
	public float f_SmileyY = 0;
	public float f_AddonX = 0;
	public float f_AddonY = 0;
	
	public string s_DialogObjectName = string.Empty;
	
	//Minigame Related
	public float f_SoapDummyValue;
	public float f_ShowerDummyValue;

	public GameObject HandObject;
	public bool FadeProcess;
	
	#endregion
	
	#region PROPERTIES
	
	private static GameManager instance;
	
	public static GameManager Instance
    {
		get
        {
			if(instance == null)
            {
				instance = new GameManager();
			}
            return instance;
		}
	}

	/// <summary>
	/// Private so that code outside the class cannot make a second instance; only the Instance
	/// getter calls it.
	/// </summary>
	private GameManager()
    {

	}
	
	public bool isCarrotEnabled = false;

	public bool b_IsTimeEnable = false;

	#endregion
}
