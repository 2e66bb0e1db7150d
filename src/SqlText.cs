namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// helpers for text placed inside SQL literals.
	/// </summary>
	internal static class SqlText
	{
		public static string Escape(string text)
		{
			if(text==null)
			{
				return null;
			}
			// Each single quote is doubled so it stays literal: O'Neil becomes O''Neil.
			return text.Replace("'","''");
		}
	}
}
