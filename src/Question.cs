using UnityEngine;

public class Question : MonoBehaviour 
{
	GameScript gs; 
	
	public string answer;
	
	void Start()
	{
		gs = GameScript.Instance;
	}
	
	/// <summary>
	/// Sets a fixed answer; currentPhrase is not cleared here, unlike GetAnswer.
	/// </summary>
	void OnClick()
	{
		gs.parsedPhrase.Clear();
		gs.indexLetter = 0;
		gs.phrase = answer;
		gs.questionContainer.SetActive(false);
		gs.GetParsedPhrase();	
		gs.FindFirstLetter();
	}
}
