using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the dialogs. The back key (Escape, Android's back) goes to the newest open dialog, or to
/// each dialog when none is listed open.
/// </summary>
public abstract class UIDialogBase : MonoBehaviour
{
	static List<UIDialogBase> openDialogs = new List<UIDialogBase>();

	public abstract void OnBackClick();

	protected void Start()
	{
		openDialogs.Add(this);
	}

	protected void OnDestroy()
	{
		openDialogs.Remove(this);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && (openDialogs.Count == 0 || openDialogs[openDialogs.Count - 1] == this))
		{
			OnBackClick();
		}
	}
}
