using System.Collections.Generic;
using System.Linq;

public static class Randomness
{
	static readonly System.Random random = new System.Random();

	/// <summary>
	/// A new dictionary of the same entries in random order; the rounds take its order as their queue.
	/// </summary>
	public static Dictionary<string, string> ShuffleStringsDictionary(Dictionary<string, string> dictionary)
	{
		return dictionary.OrderBy(entry => random.Next()).ToDictionary(entry => entry.Key, entry => entry.Value);
	}
}
