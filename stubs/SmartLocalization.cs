// Stand-in for the localization plug-in (SmartLocalization): the texts of one language, English,
// read from the key=value lines of Resources/Localization/en.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
	public static class LanguageM
	{
		static Dictionary<string, string> m_texts;

		public static string GetTextValue(string p_key)
		{
			if (m_texts == null)
			{
				m_texts = new Dictionary<string, string>();
				foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "en.txt")))
				{
					int split = line.IndexOf('=');
					if (split > 0)
						m_texts[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
			string text;
			return m_texts.TryGetValue(p_key, out text) ? text : null;
		}
	}
}
