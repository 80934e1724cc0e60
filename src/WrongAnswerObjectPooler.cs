/// <summary>
/// The markers of missed taps.
/// </summary>
public class WrongAnswerObjectPooler : ObjectPooler
{
	public static WrongAnswerObjectPooler instance;

	private void Awake()
	{
		instance = this;
	}
}
