// Replacement for EZ GUI (not EZ GUI): the controls, panels and delegates src/ calls, small and
// working. A press (from the host's press command) reaches the method a control names on its
// target script, as EZ GUI's scriptWithMethodToInvoke and methodToInvoke do.
using System;
using System.Collections.Generic;
using UnityEngine;

public interface IUIObject { GameObject gameObject { get; } }
public interface IKeyFocusable { string Content { get; } }
public interface IUIListObject : IUIObject { object Data { get; set; } string Text { get; set; } int Index { get; set; } }
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);
public delegate void EZValueChangedDelegate(IUIObject obj);

/// <summary>Text drawn on the screen.</summary>
public class SpriteText : MonoBehaviour
{
	public string text = string.Empty;
	public string Text { get { return text; } set { text = value ?? string.Empty; } }
}

/// <summary>What every touchable control shares: the method it invokes when touched.</summary>
public abstract class UIControlBase : MonoBehaviour, IUIObject
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = string.Empty;
	public string text = string.Empty;
	protected EZValueChangedDelegate m_Changed;
	public virtual string Text { get { return text; } set { text = value ?? string.Empty; } }
	public void SetValueChangedDelegate(EZValueChangedDelegate del) { m_Changed = del; }

	/// <summary>A touch: inactive objects, disabled colliders and dismissed panels take none.</summary>
	public bool Touchable { get { return gameObject.active && (collider == null || collider.enabled) && !UIPanel.Hidden(gameObject); } }
	public virtual void Press() { Changed(); }
	protected void Changed()
	{
		if (m_Changed != null) m_Changed(this);
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
			Engine.Invoke(scriptWithMethodToInvoke, methodToInvoke);
	}
}

public class UIButton : UIControlBase { }

/// <summary>Brings in the panel it names on its panel manager (the navigation that needs no code).</summary>
public class UIBtnChangePanel : UIButton
{
	public UIPanelManager panelManager;
	public string panel = string.Empty;
	public override void Press() { panelManager.BringIn(panel); base.Press(); }
}

/// <summary>One of a group: its siblings under the same parent.</summary>
public class UIRadioBtn : UIControlBase
{
	public bool m_Value;
	public bool Value
	{
		get { return m_Value; }
		set
		{
			m_Value = value;
			if (!value || transform.parent == null) return;
			foreach (Transform t in transform.parent)
			{
				UIRadioBtn other = t.GetComponent<UIRadioBtn>();
				if (other != null && other != this) other.m_Value = false;
			}
		}
	}
	public override void Press() { Value = true; base.Press(); }
}

public class UIStateToggleBtn : UIControlBase
{
	public string[] states = { "0", "1" };
	public int StateNum;
	public override void Press() { StateNum = (StateNum + 1) % states.Length; base.Press(); }
}

public class UISlider : UIControlBase
{
	public float m_Value;
	public float Value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
	public void Slide(float value) { Value = value; Changed(); }
}

public class UIProgressBar : UIControlBase
{
	public float m_Value;
	public float Value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
}

public class UITextField : UIControlBase, IKeyFocusable
{
	EZKeyboardCommitDelegate m_Commit;
	public string Content { get { return Text; } }
	public void SetCommitDelegate(EZKeyboardCommitDelegate del) { m_Commit = del; }
	public override void Press() { UIManager.instance.FocusObject = this; }
	/// <summary>The keyboard's Done: the field keeps the text and reports it.</summary>
	public void Commit(string typed)
	{
		Text = typed;
		if (m_Commit != null) m_Commit(this);
		Changed();
	}
}

public class UIListItem : UIButton, IUIListObject
{
	public object data;
	public UIScrollList list;
	public object Data { get { return data; } set { data = value; } }
	public int Index { get; set; }
	public override void Press() { list.Select(this); }
}

public class UIScrollList : UIControlBase
{
	readonly List<IUIListObject> m_Items = new List<IUIListObject>();
	public IUIListObject SelectedItem { get; private set; }
	public IUIListObject CreateItem(GameObject prefab, string text)
	{
		GameObject go = (GameObject)Instantiate(prefab);
		go.name = text;
		go.transform.parent = transform;
		UIListItem item = go.GetComponent<UIListItem>();
		item.list = this;
		item.Text = text;
		item.Index = m_Items.Count;
		m_Items.Add(item);
		return item;
	}
	public void SetSelectedItem(int index) { SelectedItem = m_Items[index]; }
	internal void Select(UIListItem item) { SelectedItem = item; Changed(); }
}

/// <summary>
/// A panel. As in EZ GUI, a dismissed panel is moved out of sight and stays active: what is in it
/// is not shown and takes no touch, but its scripts go on running.
/// </summary>
public class UIPanel : MonoBehaviour
{
	public bool m_bShown = true;
	/// <summary>True when go is inside a dismissed panel.</summary>
	public static bool Hidden(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null && !panel.m_bShown) return true;
		}
		return false;
	}
}

/// <summary>Shows one child panel at a time: BringIn shows the named one and dismisses the one shown before.</summary>
public class UIPanelManager : MonoBehaviour
{
	public string initialPanel = string.Empty;
	public GameObject CurrentPanel;
	void Awake()
	{
		foreach (Transform t in transform)
			if (t.GetComponent<UIPanel>() != null) t.GetComponent<UIPanel>().m_bShown = false;
		if (initialPanel != string.Empty) BringIn(initialPanel);
	}
	public void BringIn(string panelName)
	{
		Transform panel = transform.Find(panelName);
		if (panel == null) { Debug.LogWarning("No panel " + panelName); return; }
		if (CurrentPanel != null) CurrentPanel.GetComponent<UIPanel>().m_bShown = false;
		CurrentPanel = panel.gameObject;
		CurrentPanel.GetComponent<UIPanel>().m_bShown = true;
	}
}

public class UIManager
{
	public static UIManager instance = new UIManager();
	public IUIObject FocusObject;
}
