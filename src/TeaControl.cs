/*
 * Runs two drinking displays: a thirst meter and a cup driven by a slider. The meter's value grows
 * through AddThirstValue and is shown as one image from the sprites loaded from the LeftWater
 * folder, one image per band of 10. LoadLeftWater must run before the meter is updated, because
 * UpdateThirstValue reads that array. The slider's 0–1 value picks one of five cup sprites.
 * DrinkOver resets the slider, the meter and the bonus marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeaControl : MonoBehaviour 
{
	public Sprite[] TeaProgressList;

	public float NowThirstValue;
	public float MaxThirstValue = 100;
	public Image ThirstImage;
	public GameObject ThirstObj;
	public Slider ThirstSlider;

	public GameObject GoodDrinkObj;
	public BeltControl BeltControlComponent;

	public Sprite Drink_0;
	public Sprite Drink_1;
	public Sprite Drink_2;
	public Sprite Drink_3;
	public Sprite Drink_4;

	public Image DrinkCupImage;

	// Use this for initialization
	void Start () 
	{

	}

	public void LoadLeftWater()
	{
		TeaProgressList = Resources.LoadAll<Sprite>("LeftWater");
	}

	/// <summary>
	/// Clearing the array before the sweep lets the LeftWater textures be released.
	/// </summary>
	public void UnloadLeftwater()
	{
		TeaProgressList = null;
		Resources.UnloadUnusedAssets();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	public void AddThirstValue(float AddValue)
	{
		NowThirstValue += AddValue;
		UpdateThirstValue();
	}
	//顯示目前飲水的進度條
	public void UpdateThirstValue()
	{
		// The image index is the tens digit of the thirst value, so 37.5 shows sprite 3. Values of
		// 100 or more use sprite 10, so the folder needs at least eleven sprites. Negative values
		// leave the image unchanged.
		if(TeaProgressList.Length == 0)
		{
			return;
		}

		if(NowThirstValue >= 0 && NowThirstValue < 10)
		{
			ThirstImage.sprite = TeaProgressList[0];
		}
		if(NowThirstValue >= 10 && NowThirstValue < 20)
		{
			ThirstImage.sprite = TeaProgressList[1];
		}
		if(NowThirstValue >= 20 && NowThirstValue < 30)
		{
			ThirstImage.sprite = TeaProgressList[2];
		}
		if(NowThirstValue >= 30 && NowThirstValue < 40)
		{
			ThirstImage.sprite = TeaProgressList[3];
		}
		if(NowThirstValue >= 40 && NowThirstValue < 50)
		{
			ThirstImage.sprite = TeaProgressList[4];
		}
		if(NowThirstValue >= 50 && NowThirstValue < 60)
		{
			ThirstImage.sprite = TeaProgressList[5];
		}
		if(NowThirstValue >= 60 && NowThirstValue < 70)
		{
			ThirstImage.sprite = TeaProgressList[6];
		}
		if(NowThirstValue >= 70 && NowThirstValue < 80)
		{
			ThirstImage.sprite = TeaProgressList[7];
		}
		if(NowThirstValue >= 80 && NowThirstValue < 90)
		{
			ThirstImage.sprite = TeaProgressList[8];
		}
		if(NowThirstValue >= 90 && NowThirstValue < 100)
		{
			ThirstImage.sprite = TeaProgressList[9];
		}
		else if(NowThirstValue >= 100)
		{
			ThirstImage.sprite = TeaProgressList[10];
		}
	}

	public void OnValueChanged(float getValue)
	{
		// Above 0.95 the bonus marker appears and sound 13 plays. This runs on every value change
		// in that range.
		if(getValue > 0.95f)
		{
			DrinkCupImage.sprite = Drink_4;
			GoodDrinkObj.SetActive(true);
			SoundManager.instance.PlayNewUnlock1(13);
		}
		if(getValue >= 0.2f && getValue < 0.4f)
		{
			DrinkCupImage.sprite = Drink_1;
		}

		if(getValue >= 0.4f && getValue < 0.6f)
		{
			DrinkCupImage.sprite = Drink_2;
		}

		if(getValue >= 0.6f && getValue < 0.8f)
		{
			DrinkCupImage.sprite = Drink_3;
		}

		// Values below 0.2 or in [0.8, 0.9) match no band, so the cup keeps its previous sprite.
		if(getValue >= 0.9f)
		{
			DrinkCupImage.sprite = Drink_4;
		}
	}

	public void SetDrinkOrginal()
	{
		DrinkCupImage.sprite = Drink_0;
	}

	public void DrinkOver()
	{
		GoodDrinkObj.SetActive(false);
		ThirstObj.SetActive(false);
		// The slider is zeroed here, and OnValueChanged may fire again from that change.
		ThirstSlider.value = 0;
		NowThirstValue = 0;
		UpdateThirstValue();
	}

}
