using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The start: the engine creates it with the first scene, and it creates the player's profile and
/// the texts.
/// </summary>
public class GameApp : MonoBehaviour
{
	public User User { get; private set; }
	public GameTextManager TextManager { get; private set; }

	void Awake()
	{
		Globals.gGameApp = this;
		User = new User();
		TextManager = new GameTextManager();
	}

	/// <summary>
	/// The sprites of the prefab, keyed by name.
	/// </summary>
	public Dictionary<string, Sprite> GetAtlasedImagesFromPrefab(string prefabName)
	{
		Dictionary<string, Sprite> images = new Dictionary<string, Sprite>();
		foreach (Sprite sprite in Resources.LoadAll<Sprite>(prefabName))
		{
			images[sprite.name] = sprite;
		}
		return images;
	}
}
