namespace InfiniteRunner.Game
{
	/// <summary>
	/// The screens that GUIManager.ShowGUI switches between, one panel each.
	/// </summary>
	public enum GUIState
	{
		MainMenu,
		InGame,
		EndGame,
		Missions,
		Stats,
		Store
	}
}
