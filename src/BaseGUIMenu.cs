using UnityEngine;
using Bitverse.Unity.Gui;

/// <summary>
/// A menu screen in its window: Unity's Awake and Start call OnAwake and OnStart; Show opens the
/// window and calls OnShow, Close hides it.
/// </summary>
public class BaseGUIMenu : MonoBehaviour
{
	public BitControl window;

	protected void Awake()
	{
		OnAwake();
	}

	protected void Start()
	{
		OnStart();
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnShow()
	{
	}

	public void Show()
	{
		window.Visible = true;
		OnShow();
	}

	public void Close()
	{
		window.Visible = false;
	}
}
