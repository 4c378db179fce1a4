/// <summary>
/// Maps a spell kind to its position among all SpellKind values, for indexing arrays.
/// </summary>
public static class Extensions
{
	public static int GetIndex(this SpellKind spellKind)
	{
		return System.Array.IndexOf((int[])System.Enum.GetValues(typeof(SpellKind)), (int)spellKind);
	}
}
