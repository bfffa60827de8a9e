// Stand-in for 2D Toolkit (tk2d) sprites and text meshes. Not the renderer: a sprite keeps its
// collection, the id of its current sprite, its colour and scale; names are looked up for real.
using System;
using UnityEngine;

/// <summary>The sprite names of one collection; a sprite's id is its index here.</summary>
public class tk2dSpriteCollectionData : UnityEngine.Object
{
	public string[] spriteNames;

	public tk2dSpriteCollectionData(string name, params string[] spriteNames)
	{
		this.name = name;
		this.spriteNames = spriteNames;
	}
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId = -1;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	/// <summary>The id of the named sprite in this sprite's collection, -1 when it has none.</summary>
	public int GetSpriteIdByName(string spriteName)
	{
		int id = Collection == null ? -1 : Array.IndexOf(Collection.spriteNames, spriteName);
		if (id < 0) Debug.LogError("no sprite " + spriteName + " in the collection of " + name);
		return id;
	}

	public void SetSprite(string spriteName) { spriteId = GetSpriteIdByName(spriteName); }

	public string CurrentSpriteName
	{
		get { return Collection != null && spriteId >= 0 && spriteId < Collection.spriteNames.Length ? Collection.spriteNames[spriteId] : null; }
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite { }

public class tk2dAnimatedSprite : tk2dSprite
{
	public string CurrentClip;
	public float ClipFps;
	public bool Playing;

	public void Play() { Playing = true; }

	public void Play(string clipName)
	{
		CurrentClip = clipName;
		Playing = true;
	}
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	/// <summary>The text as last committed: what shows.</summary>
	public string shownText = "";

	public void Commit() { shownText = text; }
}

namespace tk2dRuntime
{
	// the namespace that TextMeshObject imports; nothing of it is called
	static class Unused { }
}
