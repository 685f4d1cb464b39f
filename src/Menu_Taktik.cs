/// <summary>
/// Tactics screen, opened by Quick Match and the tournament's Next; its content is not in these files.
/// </summary>
public class Menu_Taktik : BaseGUIMenu
{
	public static Menu_Taktik current;

	protected override void OnAwake()
	{
		current = this;
	}

	protected override void OnShow()
	{
		Menu2.current.SetHeader("TACTICS", string.Empty);
	}
}
