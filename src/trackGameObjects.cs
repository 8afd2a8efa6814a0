using UnityEngine;

/// <summary>
/// On "Track": switches between the driving controls and the crane buttons, and holds the crane's
/// move-back phase.
/// </summary>
public class trackGameObjects : MonoBehaviour
{
	// Set while the crane moves back: makechilds grabs and rockContainer drops only then.
	public bool moveback;
	public GameObject[] controls;
	public GameObject[] craneButtons;

	public void hideControls()
	{
		SetAll(controls, false);
	}

	public void ShowControls()
	{
		SetAll(controls, true);
	}

	public void ShowCraneButtons()
	{
		SetAll(craneButtons, true);
	}

	void SetAll(GameObject[] buttons, bool active)
	{
		foreach (GameObject button in buttons)
		{
			button.SetActive(active);
		}
	}
}
