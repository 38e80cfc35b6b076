public static class StringExtension {
	/// <summary>
	/// Writes the digits 0 to 9 as the Persian digits U+06F0 to U+06F9, e.g. "27" gives "۲۷".
	/// </summary>
	public static string faConvert(this string value)
	{
		char[] chars = value.ToCharArray ();
		for (int i = 0; i < chars.Length; i++) {
			if (chars [i] >= '0' && chars [i] <= '9')
				chars [i] = (char)('\u06F0' + chars [i] - '0');
		}
		return new string (chars);
	}
}
