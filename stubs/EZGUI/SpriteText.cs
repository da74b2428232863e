// Stand-in for EZ GUI's SpriteText: a label that keeps its text, colour, anchor, character size and
// hidden state. Widths are measured as if every character were half the character size wide.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public enum Anchor_Pos { Upper_Right, Middle_Right }

	public Anchor_Pos Anchor;
	public float characterSize = 20f;
	public Color Color = Color.white;
	string text = "";
	bool hidden;

	public string Text { get { return text; } set { text = value ?? ""; } }
	public void SetColor(Color c) { Color = c; }
	public void SetCharacterSize(float size) { characterSize = size; }
	public float GetWidth(string s) { return s.Length * characterSize * 0.5f; }
	public float GetScreenWidth(string s) { return GetWidth(s); }
	public void Hide(bool hide)
	{
		hidden = hide;
		if (renderer != null) renderer.enabled = !hide;
	}
	public bool IsHidden() { return hidden; }
}
