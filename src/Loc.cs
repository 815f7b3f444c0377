/*
 * Loads comma-separated key and value lines from the Resources asset Localize/japanese into a
 * dictionary once per singleton and returns values by LocKey name. DestroyIns drops the singleton,
 * so the next Ins reloads the file.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Localize管理。
/// </summary>
public class Loc {
	/// <summary>
	/// インスタンス。
	/// </summary>
	private static Loc instance;

	/// <summary>
	/// 言語ごとの文字列配置。
	/// </summary>
	private Dictionary<string, string> sDictionary = new Dictionary<string, string>();

	private Loc() {
		Init();
	}

	public static Loc Ins {
		get {
			if ( instance == null ) {
				instance = new Loc ();
			}
			return instance;
		}
	}

	public void DestroyIns()
	{
		instance = null;
	}

	/// <summary>
	/// 言語の初期化。
	/// </summary>
	public void Init()
	{
		string tempFileName = "Localize/japanese";

		sDictionary.Clear();

		TextAsset textAsset = Resources.Load<TextAsset>(tempFileName);
		StringReader reader = new StringReader(textAsset.text);

		while (reader.Peek() > -1)
		{
			string[] columns = reader.ReadLine().Split(','); //,で区切ったのを配列であつかう
			// Each line needs at least two columns. A '#' in the file stands for a comma and a
			// literal backslash-n becomes a newline, and a repeated key makes Add throw.
			sDictionary.Add(columns[0].Replace("#",","), columns[1].Replace("#",",").Replace("\\n", "\n"));
		}
	}

	/// <summary>
	/// Key(LocKey)からValue(Localize)を取り出す。
	/// </summary>
	/// <param name="key">Key(LocKey)。</param>
	/// <returns>Value(Localize)。</returns>
	public string Get(LocKey key)
	{
		// A LocKey whose name is absent from the file throws KeyNotFoundException.
		return sDictionary[System.Enum.GetName( typeof(LocKey), key)];
	}
}
