/*
 * Works out the player's level from the saved kill total by taking the first threshold in
 * DinoKillCount that the total does not exceed, and saves that index as "PlayerLevel". It then
 * sets the slider between the previous and current thresholds and shows the level plus one. The
 * saved "LevelUnlock" value decides whether the side-mode lock button or glow image is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerLevelCount : MonoBehaviour
{
	public List<int> DinoKillCount = new List<int>(); 
	public Slider PlayerLevelSlider;
	public Text PlayerLevelText;
	public GameObject MGModeUnlockButton; //附属游戏模式未解锁的时候显示的UI
	public GameObject MGGlowImage;  //附属模式使用的光圈贴图
	public GameObject MGUnlockShow; //附属模式解锁时卡通图片的UI
	// Use this for initialization
	void Start ()
	{
		// With thresholds {10,30,60} and 25 kills, the loop stops at index 1, giving slider 10..30
		// and text "等级 2". Above every threshold, nothing is written and the stored level stays.
		for (int i = 0; i < DinoKillCount.Count; i++)
		{
			//如果击杀猎物数量比等级要求要少，则加上绝对比较少那一个
			if (PlayerPrefs.GetInt("DinoKillCount") <= DinoKillCount[i])
			{
				// IndexOf returns the first equal entry, so duplicate thresholds give the earlier
				// index rather than i.
				int level = DinoKillCount.IndexOf(DinoKillCount[i]);

				//如果该数量已经录入，则跳过，否则才录入
				if (PlayerPrefs.GetInt("PlayerLevel") == level)
				{
					break;
				}
				else
				PlayerPrefs.SetInt("PlayerLevel", level);

				break;
			}
		}

		//如果是初始等级设置slider数值，否则让显示数值为之前等级的最大量
		if (PlayerPrefs.GetInt("PlayerLevel") == 0)
		{
			PlayerLevelSlider.minValue = 0;
			PlayerLevelSlider.maxValue = DinoKillCount[PlayerPrefs.GetInt("PlayerLevel")];
		}
		else
		{
			// For level 1 and above, the slider starts at the previous level's threshold.
			PlayerLevelSlider.minValue = DinoKillCount[PlayerPrefs.GetInt("PlayerLevel") - 1];
			PlayerLevelSlider.maxValue = DinoKillCount[PlayerPrefs.GetInt("PlayerLevel")];
		}
		PlayerLevelSlider.value = PlayerPrefs.GetInt("DinoKillCount");
		PlayerLevelText.text = "等级 " + (PlayerPrefs.GetInt("PlayerLevel") + 1);

		if (PlayerPrefs.GetInt("LevelUnlock") > 5)
		{
			MGModeUnlockButton.SetActive(false);
			MGGlowImage.SetActive(true);
			if (PlayerPrefs.GetInt("MGUnlockImageShow", 0) == 0 && PlayerPrefs.GetInt("MGLevelUnlock") == 1)
			  {
				MGUnlockShow.SetActive(true);
				// Setting this flag keeps the unlock picture from showing on later starts.
				PlayerPrefs.SetInt("MGUnlockImageShow", 1);
			}
	}
		else
		{
			MGModeUnlockButton.SetActive(true);
			MGGlowImage.SetActive(false);
		}
		
	
	}
}
