/*
 * Loads the localized text table once, in the constructor, from a Resources text asset picked by
 * Globals.gLangPostfix. It then serves strings by integer id. Each data line holds an id, a space
 * and the text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameTextManager
{
	private Dictionary<int, string> m_gameTexts = new Dictionary<int, string>();
	
	public GameTextManager()
	{
		ParseGameText();
	}
	
	public string GetGameText(int textId)
	{
		// A missing id asserts and returns an empty string.
		if (m_gameTexts.ContainsKey(textId))
		{
			return m_gameTexts[textId];
		}
		
		CommonFunctions.myassert(false, "Text not found! TextId " + textId);
		
		return string.Empty;
	}	
	
	/// <summary>
	/// Collects replacements first and writes them afterwards, because assigning into a Dictionary
	/// while enumerating it throws.
	/// </summary>
	private void ReplaceWord(string from, string to)
	{
		Dictionary<int, string> replaceStrings = new Dictionary<int, string>();
		
		foreach (KeyValuePair<int, string> data in m_gameTexts)
		{
			if (data.Value.IndexOf(from) >= 0)
			{
				replaceStrings[data.Key] = data.Value.Replace(from, to);
			}
		}
		
		foreach (KeyValuePair<int, string> data in replaceStrings)
		{
			m_gameTexts[data.Key] = data.Value;
		}
	}
	
	private void ParseGameText()
	{
		TextAsset textsAsset = Resources.Load("data/game_texts" + Globals.gLangPostfix) as TextAsset;
		// Splits on both '\r' and '\n' and drops empty pieces, so Windows and Unix line endings
		// both work.
		string[] lines = textsAsset.text.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		
		if (lines.Length == 0)
		{
			CommonFunctions.myassert(false, "File not found or can't read!");
			return;
		}

		foreach (string line in lines)
		{
			if (line.Length == 0)
			{
				continue;
			}
			
			// Any line containing "//" anywhere is skipped, so texts themselves cannot contain it.
			if (line.IndexOf("//") != -1)
			{
				continue;
			}

			string[] words = line.Split(' ');
			if (words.Length < 1)
			{
				continue;
			}

			// A line starting with a space yields an empty first word and is skipped.
			if (words[0] == string.Empty)
			{
				continue;
			}
			
			int textId = -1;
			int gameTextStartIndex = line.IndexOf(' ');
			if (gameTextStartIndex != -1)
			{
				if (!Int32.TryParse(line.Substring(0, gameTextStartIndex), out textId))
				{
					CommonFunctions.myassert(false, string.Empty);
				}

				string textToLoad = line.Substring(gameTextStartIndex + 1, line.Length - gameTextStartIndex - 1);
				string text = textToLoad;
				// Trims one trailing space only. For example, "12 Hello " stores "Hello" under 12.
				if (text != string.Empty)
				{
				    char ch = textToLoad[textToLoad.Length-1];
				    if (ch == ' ')
				    {
				        text = textToLoad.Substring(0, textToLoad.Length-1);
				    }
				}

				m_gameTexts[textId] = text;
			}
			else
			{
				// A bare id with no text, such as "7", stores a single space.
				textId = 0;
				CommonFunctions.myassert(Int32.TryParse(line, out textId), string.Empty);
				m_gameTexts[textId] = " ";
			}
		}
	}
}
