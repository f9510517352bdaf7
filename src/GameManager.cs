/// <summary>
/// The run's shared state, reached through GameManager.Instance.
/// </summary>
public class GameManager {

	public static GameManager Instance = new GameManager();

	public int parkCounter ;
	public bool movePlane ;
	public bool onetime ;
}
