/// <summary>
/// Settings screen; its content is not in these files.
/// </summary>
public class Menu_Ayarlar : BaseGUIMenu
{
	public static Menu_Ayarlar current;

	protected override void OnAwake()
	{
		current = this;
	}

	protected override void OnShow()
	{
		Menu2.current.SetHeader("SETTINGS", string.Empty);
	}
}
