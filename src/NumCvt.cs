/*
 * Formats numbers for display: large values get a letter suffix, and seconds become clock text or
 * plain text.
 */
using System;
using UnityEngine;

public class NumCvt {

	private static string[] Digit = {
		"" , "a" , "b" , "c" , "d" , "e" , "f" , "g" , "h" , "i" , "j" , "k" , "l" , "m" , "n" , "o" , "p" , "q" , "r" , "s" , "t" , "u" , "v" , "w" , "x" , "y" , "z"
	};
	/// <summary>
	/// Keeps one decimal and adds a letter per thousand: 12345 becomes "12.3a" and 1234567
	/// becomes "1.2b".
	/// </summary>
	public static string Long2String ( long l ){

		string cu = l.ToString();

		if (3 < cu.Length) {
			
			int ts = 3;
			int dig = 0;
			// dig counts the extra three-digit groups: 4 to 6 digits give 1 (a) and 7 to 9 give 2
			// (b). Digits are truncated, not rounded, so 12399 becomes 12.3a.
			while( ts < cu.Length ){
				
				ts += 3;
				dig++;

			}
			
			int del = 2 + (3*(dig-1));
			cu = cu.Remove( cu.Length-del , del );
			cu = cu.Insert( cu.Length-1 , "." ) + Digit [dig];	

		}
		
		return cu;
	}

	public static string Time2String(long time){

		TimeSpan ts = TimeSpan.FromSeconds( time );
		// Hours do not wrap at 24: 90061 seconds prints as 25:01:01.
		return string.Format("{0}:{1:00}:{2:00}", Math.Floor(ts.TotalHours) , ts.Minutes , ts.Seconds );
	}

	public static string Time2SecondString(long time){

		TimeSpan ts = TimeSpan.FromSeconds( time );
		return ts.TotalSeconds.ToString();
	}
}
