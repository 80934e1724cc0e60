/// <summary>
/// The markers that show a hinted object.
/// </summary>
public class HintObjectPooler : ObjectPooler
{
	public static HintObjectPooler instance;

	private void Awake()
	{
		instance = this;
	}
}
