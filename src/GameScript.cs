/*
 * Runs a letter-spelling game. GetAnswer picks a random phrase from answers, splits it into
 * one-character strings and targets the letter object whose Char letter matches the first
 * character. Each frame CheckDistance measures the pointer's distance to that target, tints the
 * target and sets canNext once the pointer is close enough. RecordAndFindNextLetter then appends
 * the character to currentPhrase and moves the target on. After the last non-space character is
 * recorded, the pointer is disabled and reset to the origin, and askQuestion is shown again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameScript : MonoBehaviour 
{
	public static GameScript Instance;
	
	public GameObject questionContainer;
	public GameObject openQuestions;
	
	public GameObject recordLetter;
	
	public GameObject pointer;
	public GameObject pointerResizer;
	
	public UILabel currentPhraseLabel;
	
	public GameObject askQuestion;
	
	public string phrase;
	public string currentPhrase;
	
	public int indexLetter;
	
	public GameObject nextLetter;
	
	public List<GameObject> listLatters;
	public List<string> parsedPhrase;
	
	public string[] answers;
	
	public bool canNext;
	
	public float distanceToTarget;
	
	public Color defaultColor = Color.black;
	
	
	/// <summary>
	/// Sets the static Instance that other scripts read and keeps the screen awake. parsedPhrase is
	/// created here so GetAnswer and Question can clear it.
	/// </summary>
	void Awake()
	{
		Instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		parsedPhrase = new List<string>();
	}
	
	void Start () 
	{
		pointer.GetComponent<UIWidget>().height = pointerResizer.GetComponent<UIWidget>().height;
		pointer.GetComponent<UIWidget>().width = pointerResizer.GetComponent<UIWidget>().width;
	}
	
	void Update () 
	{
		currentPhraseLabel.text = currentPhrase;
		CheckDistance();
	}
	
	public void OpenQuestions()
	{
		questionContainer.SetActive(true);
	}
	
	public void GetAnswer()
	{
		pointer.GetComponent<UIDragObject>().enabled = true;
		
		askQuestion.SetActive(false);
		
		parsedPhrase.Clear();
		currentPhrase = string.Empty;
		indexLetter = 0;
		phrase = answers[Random.Range(0, answers.Length)];
		GetParsedPhrase();
		FindFirstLetter();
	}
	
	public void GetParsedPhrase()
	{
		foreach(char letter in phrase)
		{
			parsedPhrase.Add(letter.ToString());
		}	
	}
	
	public void FindFirstLetter()
	{
		foreach(GameObject obj in listLatters)
		{
			// When several objects carry the same letter, the last match in listLatters wins.
			if(parsedPhrase[indexLetter] == obj.GetComponent<Char>().letter)
			{
				nextLetter = obj;
			}
		}
	}
	
	public void RecordAndFindNextLetter()
	{	
		if(canNext)
		{
			currentPhrase += parsedPhrase[indexLetter];
			nextLetter.GetComponent<UILabel>().color = defaultColor;
			
			// Compares against the last non-space index. For "AB C " that index is 3: from B the
			// space is recorded and C becomes the target, and at 3 the phrase ends, so the
			// trailing space is never added.
			if(indexLetter < parsedPhrase.FindLastIndex(letter => letter != " "))
			{
				indexLetter++;
				// Spaces are recorded and skipped; spaces after the last letter are left out.
				while(parsedPhrase[indexLetter] == " ")
				{
					
					currentPhrase += parsedPhrase[indexLetter];
					indexLetter++;
				}
				foreach(GameObject obj in listLatters)
				{
					if(obj.GetComponent<Char>().letter == parsedPhrase[indexLetter])
					{
						nextLetter = obj;
					}
				}
			}
			else
			{
				nextLetter = null;
				recordLetter.SetActive(false);
				askQuestion.SetActive(true);
				pointer.GetComponent<UIDragObject>().enabled = false;
				pointer.transform.localPosition = new Vector2(0,0);
			}
			
			canNext = false;
		}
	}
	
	void CheckDistance()
	{
		if(nextLetter != null)
		{
			distanceToTarget = Vector3.Distance(nextLetter.transform.position, pointer.transform.position);
			if(distanceToTarget <  0.5f)
			{
				// Red rises as the pointer closes in: at distance 0.25 red is 1 - 0.5 = 0.5, and
				// at 0 it is 1. Green and blue stay those of defaultColor.
				nextLetter.GetComponent<UILabel>().color = new Color(1 - (distanceToTarget * 2f), defaultColor.g, defaultColor.b);
			}
			if(distanceToTarget < 0.08f)
			{
				canNext = true;
				recordLetter.SetActive(true);
			}
			else if(distanceToTarget >= 0.08f)
			{
				canNext = false;
				recordLetter.SetActive(false);
			}
		}
	}
	
	public void ShowBanner()
	{
		if(AdMob.Instance)
		{
			AdMob.Instance.ShowInterstitialBanner();
		}
	}
}
