/*
 * Marks a board object with the character it stands for.
 */
using UnityEngine;

public class Char : MonoBehaviour 
{
	public string letter;
}
