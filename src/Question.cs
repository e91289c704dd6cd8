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
	/// Sets a fixed answer and starts spelling it from an empty phrase, like GetAnswer.
	/// </summary>
	void OnClick()
	{
		gs.parsedPhrase.Clear();
		gs.currentPhrase = string.Empty;
		gs.indexLetter = 0;
		gs.pointer.GetComponent<UIDragObject>().enabled = true;
		gs.phrase = answer;
		gs.questionContainer.SetActive(false);
		gs.GetParsedPhrase();	
		gs.FindFirstLetter();
	}
}
