/// <summary>
/// Sort direction for GridController.Sort; desc puts the higher-comparing row first.
/// </summary>
public enum SortType
{
	asc,
	desc
}
