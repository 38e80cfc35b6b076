public class ZoneMap {
	private System.Random random = new System.Random ();
	/// <summary>
	/// A random map of the 14 coin zones: 1 shows a zone, 0 hides it.
	/// </summary>
	public int[] GetZone()
	{
		int[] zones = new int[14];
		for (int i = 0; i < zones.Length; i++)
			zones [i] = random.Next (0, 2);
		return zones;
	}
	/// <summary>
	/// In the tutorial every step shows the two middle zones, where the help zones stop the key.
	/// </summary>
	public int[] GetHelpZone(int step)
	{
		int[] zones = new int[14];
		zones [6] = 1;
		zones [7] = 1;
		return zones;
	}
}
