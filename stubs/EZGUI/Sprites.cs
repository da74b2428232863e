// Stand-in for EZ GUI's sprites (SpriteRoot, SpriteBase, PackedSprite, SimpleSprite, Sprite): they keep their
// size, colour, hidden state and the animation and frame last asked for. Nothing is drawn.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public float width, height;
	public Color Color = Color.white;
	public Material material;
	protected bool hidden;

	public void SetSize(float w, float h) { width = w; height = h; }
	public void SetColor(Color c) { Color = c; }
	public void SetMaterial(Material m) { material = m; }
	public virtual void Hide(bool hide)
	{
		hidden = hide;
		if (renderer != null) renderer.enabled = !hide;
	}
	public bool IsHidden() { return hidden; }
	public void Delete() { Hide(true); }
}

public class SimpleSprite : SpriteRoot { }

// The sprite component that EDF_Dealingsystem's hand-guide covers are (it reads renderer/transform).
public class Sprite : SpriteRoot { }

// An animation "plays" for animLength seconds (the scenes' frame counts and rates are gone), then the
// complete delegate is called. The frame stays the one the code asked for, so readers see it.
public class SpriteBase : SpriteRoot
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);
	public string curAnimName;
	public int curAnimIndex = -1, curFrame;
	public bool animating;
	public float animLength = 1f;
	float animTime;
	AnimCompleteDelegate animCompleteDelegate;

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del) { animCompleteDelegate = del; }
	public void PlayAnim(int index) { PlayAnim(index, 0); }
	public void PlayAnim(int index, int frame) { Play(null, index, frame); }
	public void PlayAnim(string name) { PlayAnim(name, 0); }
	public void PlayAnim(string name, int frame) { Play(name, -1, frame); }
	void Play(string name, int index, int frame)
	{
		curAnimName = name; curAnimIndex = index; curFrame = frame;
		animating = true; animTime = 0;
	}
	public void StopAnim() { animating = false; }
	public void SetCurFrame(int frame) { curFrame = frame; }

	public void Update()
	{
		if (!animating) return;
		animTime += Time.deltaTime;
		if (animTime < animLength) return;
		animating = false;
		if (animCompleteDelegate != null) animCompleteDelegate(this);
	}
}

public class PackedSprite : SpriteBase { }
