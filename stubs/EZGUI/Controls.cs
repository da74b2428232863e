// Stand-in for EZ GUI's controls (AutoSpriteControlBase, UIButton, UIStateToggleBtn, UISlider,
// UITextField) and the pointer data they hand to input delegates. A tap (UnityEngine.ITapTarget.OnTap)
// is a press and a release on the control: the input delegate hears PRESS then TAP, a toggle button
// steps to its next state at the release, and the method named by methodToInvoke is invoked on
// scriptWithMethodToInvoke at the PRESS (whenToInvoke PRESS) or at the release (TAP or RELEASE).
// A hidden, disabled or inactive control ignores taps.
using UnityEngine;

public interface IUIObject
{
	GameObject gameObject { get; }
}

public struct POINTER_INFO
{
	public enum INPUT_EVENT { PRESS, RELEASE, TAP }
	public INPUT_EVENT evt;
	public bool isTap;
	public IUIObject targetObj;
	public RaycastHit hitInfo;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class AutoSpriteControlBase : SpriteBase, IUIObject
{
	public bool controlIsEnabled = true;
	public SpriteText spriteText;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	public float delay;
	string label = "";
	EZInputDelegate inputDelegate;

	public virtual string Text
	{
		get { return spriteText != null ? spriteText.Text : label; }
		set { label = value; if (spriteText != null) spriteText.Text = value; }
	}
	public void SetInputDelegate(EZInputDelegate del) { inputDelegate = del; }

	public override void Hide(bool hide)
	{
		base.Hide(hide);
		if (spriteText != null) spriteText.Hide(hide);
	}

	protected bool TakesTaps() { return controlIsEnabled && !hidden && enabled && gameObject.activeInHierarchy; }

	// What a finger's tap does to the control.
	public void OnTap()
	{
		if (!TakesTaps()) return;
		Pointer(POINTER_INFO.INPUT_EVENT.PRESS);
		if (!TakesTaps()) return;
		Released();
		Pointer(POINTER_INFO.INPUT_EVENT.TAP);
	}
	protected virtual void Released() { }

	void Pointer(POINTER_INFO.INPUT_EVENT evt)
	{
		POINTER_INFO ptr = new POINTER_INFO { evt = evt, isTap = true, targetObj = this };
		ptr.hitInfo.point = transform.position;
		if (inputDelegate != null) inputDelegate(ref ptr);
		bool now = whenToInvoke == POINTER_INFO.INPUT_EVENT.PRESS ? evt == POINTER_INFO.INPUT_EVENT.PRESS : evt != POINTER_INFO.INPUT_EVENT.PRESS;
		if (now && scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
			scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
	}
}

public class UIButton : AutoSpriteControlBase, ITapTarget
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }
	public CONTROL_STATE controlState;

	public void SetControlState(CONTROL_STATE s) { SetControlState(s, false); }
	public void SetControlState(CONTROL_STATE s, bool suppressTransitions)
	{
		controlState = s;
		controlIsEnabled = s != CONTROL_STATE.DISABLED;
	}
}

// The states' names come from the scene; the host sets them (default two states, "Off" and "On").
public class UIStateToggleBtn : AutoSpriteControlBase, ITapTarget
{
	public string[] states = { "Off", "On" };
	public int defaultState;
	int stateNum = -1;

	public int StateNum { get { return stateNum < 0 ? defaultState : stateNum; } }
	public string StateName { get { return states[StateNum]; } }
	public void SetToggleState(int s) { stateNum = s; }
	public void SetToggleState(string name) { SetToggleState(System.Array.IndexOf(states, name)); }
	public void SetState(int s) { SetToggleState(s); }
	public int ToggleState() { SetToggleState((StateNum + 1) % states.Length); return StateNum; }
	protected override void Released() { ToggleState(); }
}

public class UISlider : AutoSpriteControlBase
{
	public float Value;
}

public class UITextField : AutoSpriteControlBase
{
	public string text = "";

	public override string Text { get { return text; } set { text = value ?? ""; base.Text = text; } }
	public void SetInputText(string s, ref int caretPos) { Text = s; caretPos = text.Length; }
}
