// Stand-in for the bl_ HUD manager asset: holds the HUD markers' Hide flags and draws nothing.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's HUD markers, reached through instance.
/// </summary>
public class bl_HudManager : MonoBehaviour
{
	public static bl_HudManager instance;
	public List<bl_HudItem> Huds = new List<bl_HudItem>();

	void Awake()
	{
		instance = this;
	}
}

/// <summary>
/// One HUD marker; Hide keeps it off the screen.
/// </summary>
public class bl_HudItem
{
	public bool Hide;
}
