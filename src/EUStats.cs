/// <summary>
/// A team's group record: o played, g won, b drawn, m lost, a goals for, y goals against.
/// </summary>
public class EUStats
{
	public int o;
	public int g;
	public int b;
	public int m;
	public int a;
	public int y;

	public int av { get { return a - y; } }
	public int p { get { return 3 * g + b; } }
}
