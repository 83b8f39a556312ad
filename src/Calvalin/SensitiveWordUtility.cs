/*
 * Masks listed words in text. A newline-separated word list is loaded once from a Unity text
 * resource and turned into one regex per word, and each regex replaces its matches with "**".
 */
namespace Calvalin
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;
	using UnityEngine;

	public static class SensitiveWordUtility
	{
		private const string FilePathInResouce = "Texts/Zongciku";

	    private static List<Regex> _regexSensitiveWordList = null;

		 /// <summary>
		/// 掩盖敏感词语。如"你是傻逼"，会隐藏掉"傻逼"两个字
		/// </summary>
		/// <param name="oriText">原始文本</param>
		/// <param name="outText">如果含有敏感词语，返回掩盖后的文本；否则和原始文本文本相同</param>
		/// <returns>如果真的原始文本含有敏感词，则返回true；否则返回false</returns>
		public static bool MaskAllSensitiveWords(string oriText, out string outText)
		{
			MakeSureInitialize();
		    bool isMask = false;
			outText = oriText;
			foreach (var regex in _regexSensitiveWordList)
		    {
				outText = regex.Replace(outText, "**");

		        if (!isMask)
		        {
		            // Once any replacement has changed the text, the flag stays true for the
		            // remaining regexes.
		            isMask = (oriText != outText);
		        }
		    }
		    return isMask;
		}

		private static string OutPutMatch(Match match)
		{
			return "**";
		}

		private static void MakeSureInitialize()
		{
			if (null != _regexSensitiveWordList)
			{
				return;
			}
			// The list is set before loading, so a missing resource leaves it empty and later
			// calls do not retry; text then passes through unchanged.
			_regexSensitiveWordList = new List<Regex>();
			
			var objTextAsset = Resources.Load(FilePathInResouce, typeof(TextAsset)) as TextAsset;
			if (!objTextAsset)
			{
				Debug.LogError("没有词库");
				return;
			}
			string[] words = objTextAsset.text.Trim().Replace("\r", string.Empty).Split('\n');
			Resources.UnloadAsset(objTextAsset);

			// Blank lines are dropped, and each character is escaped and joined with \s*, so the
			// word "ab" also matches "a  b".
			_regexSensitiveWordList = words.Where(word => word.Trim().Length > 0).Select(word => new Regex(string.Join("\\s*", word.Select(x => Regex.Escape(x.ToString())).ToArray()))).ToList();
		}
	}
}
