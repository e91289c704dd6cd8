/*
 * Cycles through listLevels as a wrap-around carousel, showing only the entry at imageIndex.
 * LoadLevel activates the entry of listLoadLevels at the same index, then swaps the select
 * container for the game container, so listLoadLevels needs at least as many entries as
 * listLevels.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	public static SelectLevel Instance;
	
	public GameObject selectContainer;
	public GameObject gameContainer;
	
	public GameObject[] listLevels;
	
	public GameObject[] listLoadLevels;
	
	public int imageIndex;
	public int maxIndex;
	public int prevIndex;
	
	
	
	void Awake()
	{
		Instance = this;
		// maxIndex is the last valid index; stepping left from 0 or right from maxIndex wraps to
		// the other end.
		maxIndex = listLevels.Length -1;
		listLevels[0].SetActive(true);
	}

	void Start () 
	{
		ShowLevelSelect();
	}
	
	void Update () 
	{
	
	}
	
	public void SwitchLeft()
	{
		prevIndex = imageIndex;
		if(imageIndex == 0)
		{
			imageIndex = maxIndex;
		}
		else
		{
			--imageIndex;
		}
		
		listLevels[prevIndex].SetActive(false);
		listLevels[imageIndex].SetActive(true);

	}
	
	public void SwitchRight()
	{
		prevIndex = imageIndex;
		listLevels[imageIndex].SetActive(false);
		if(imageIndex == maxIndex)
		{
			imageIndex = 0;
		}
		else
		{
			++imageIndex;
		}
		
		listLevels[prevIndex].SetActive(false);
		
		listLevels[imageIndex].SetActive(true);
	}
	
	public void ShowLevelSelect()
	{
		selectContainer.SetActive(true);
		gameContainer.SetActive(false);
	}
	
	public void CloseLevelSelect()
	{
		selectContainer.SetActive(false);
		gameContainer.SetActive(true);
	}
	
	public void LoadLevel()
	{
		listLoadLevels[imageIndex].SetActive(true);
		CloseLevelSelect();
	}
}
