/*
 * Words players may not write, read once from the text resource BadWord (one word a line):
 * finding one, masking them, and cutting a text to a length.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every method is static, and they all share one word list that is loaded on first use and then
/// kept.
/// </summary>
public class BadWordChecker
{
    protected static List<string> badWords;

    protected static List<string> BadWords
    {
        get
        {
            // The list is built once; if the BadWord resource is missing it stays empty and is
            // never reloaded, so every check passes.
            if (badWords == null)
            {
                badWords = new List<string>();
                TextAsset asset = exResources.GetResource(ResourceType.TEXT, "BadWord") as TextAsset;
                if (asset != null)
                {
                    foreach (string line in asset.text.Split('\n'))
                    {
                        // Trim drops a trailing \r from CRLF lines; blank lines are skipped, since
                        // an empty word would match at index 0 of any text.
                        string word = line.Trim();
                        if (word != string.Empty) badWords.Add(word);
                    }
                }
            }
            return badWords;
        }
    }

    /// <summary>
    /// 找到的第一个屏蔽字，没有则为null
    /// </summary>
    public static string checkBadWord(string _text)
    {
        foreach (string word in BadWords)
        {
            // Matches ordinally, ignoring case, anywhere in the text, so a word inside a longer
            // word also counts.
            if (_text.IndexOf(word, System.StringComparison.OrdinalIgnoreCase) >= 0) return word;
        }
        return null;
    }

    /// <summary>
    /// 屏蔽字换成*
    /// </summary>
    public static string CheckBadWord(string _text)
    {
        foreach (string word in BadWords)
        {
            int index = _text.IndexOf(word, System.StringComparison.OrdinalIgnoreCase);
            while (index >= 0)
            {
                // The stars have the same length as the word, so the text length and later indexes
                // stay valid; for example, word "ab" in "xABy" gives "x**y".
                _text = _text.Substring(0, index) + new string('*', word.Length) + _text.Substring(index + word.Length);
                // The search resumes after the masked part, so for word "aa" in "aaa" only the
                // first two letters are masked.
                index = _text.IndexOf(word, index + word.Length, System.StringComparison.OrdinalIgnoreCase);
            }
        }
        return _text;
    }

    /// <summary>
    /// 超过_maxLength个字的部分截掉
    /// </summary>
    public static string CheckWordLenth(string _text, int _maxLength)
    {
        // Length counts UTF-16 chars; for example, a limit of 3 turns "abcde" into "abc".
        if (_text.Length > _maxLength)
        {
            return _text.Substring(0, _maxLength);
        }
        return _text;
    }
}
