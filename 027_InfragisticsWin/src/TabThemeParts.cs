namespace Infragistics.Win
{
	/// <summary>The parts of the theme's TAB class.</summary>
	internal enum TABP
	{
		TABITEM = 1,
		TABITEMLEFTEDGE = 2,
		TABITEMRIGHTEDGE = 3,
		TABITEMBOTHEDGE = 4,
		PANE = 9,
		BODY = 10,
	}

	/// <summary>The states of a tab item of the theme's TAB class.</summary>
	internal enum TIS
	{
		NORMAL = 1,
		HOT = 2,
		SELECTED = 3,
		DISABLED = 4,
		FOCUSED = 5,
	}
}
