using UnityEngine;

/// <summary>
/// The game's shared state, reached through Instance: the rocks dropped for the current load and the
/// flags that let the level-1 tags show once.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;
	public int rockCounter;
	public bool firsttimetag = true;
	public bool showtag = true;

	void Awake()
	{
		Instance = this;
	}
}
