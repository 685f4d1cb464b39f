/// <summary>
/// LAN screen, opened by Multi Player with User.team set; its content is not in these files.
/// </summary>
public class MenuLanState : BaseGUIMenu
{
	public static MenuLanState current;

	protected override void OnAwake()
	{
		current = this;
	}

	protected override void OnShow()
	{
		Menu2.current.SetHeader("LAN", string.Empty);
	}
}
