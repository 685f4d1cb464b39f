using Bitverse.Unity.Gui;

/// <summary>
/// A tabbed pane whose child controls are its tabs; the selected one is shown, the others hidden.
/// </summary>
public class BitTabbedPane2 : BitControl
{
	private int _selectedTabIndex;

	public int SelectedTabIndex
	{
		get { return _selectedTabIndex; }
		set
		{
			_selectedTabIndex = value;

			for(int i = 0; i < controls.Count; i++)
			{
				controls[i].Visible = i == value;
			}
		}
	}
}
