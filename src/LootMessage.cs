/// <summary>
/// Pairs one journal line with the time it has left on screen.
/// </summary>
public class LootMessage
{
	public string text;

	public float time;

	public LootMessage()
	{
	}

	public LootMessage(string text, float time)
	{
		this.text = text;
		this.time = time;
	}
}
