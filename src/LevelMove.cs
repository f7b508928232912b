/*
 * Supplies a fixed table of level move settings, each a curve name, a speed and a rotation, keyed
 * by a numeric string. The static msData dictionary is shared by every caller and is filled once,
 * on the first call to Lis, Dic or Tem, since each of them calls Dic before reading it. Tem
 * returns the single entry whose key equals the colon-joined arguments, or null; Lis returns every
 * entry whose key begins with those arguments as whole parts. Dic hands back the shared dictionary
 * itself, so changes a caller makes to it are seen by later lookups.
 */
using System.Collections.Generic;
using System;
using System.Text;

public class LevelMove
{
	public string key;

	/// <summary>
	/// Name of a curve; in this table "curvy0" is always paired with a Speed of 0, and every other
	/// curve name with a Rotation of 0.
	/// </summary>
	public		string		LevelCurvy		;
	public		float		Speed		;
	public		float		Rotation		;
	/// <summary>
	/// Shared by all lookups; Dic fills it and nothing here clears it.
	/// </summary>
	protected	static		Dictionary<string, LevelMove>	msData = new Dictionary<string, LevelMove>	();
	protected	static		bool							msIsInit = false;


	/// <summary>
	/// Builds a prefix by adding a colon after each key, then compares it against each stored key
	/// with a colon added, so matches fall on whole parts. Lis(10) gives the prefix "10:", which
	/// matches the entry "10" but not "106" or "109", whose test strings are "106:" and "109:".
	/// Lis() with no keys has an empty prefix and returns all 56 entries. Results come in the
	/// dictionary's enumeration order, which Dictionary does not promise to follow.
	/// </summary>
	static public List<LevelMove> Lis(params object[] keys){
		Dic();
		string				lvPrefix	= string.Empty;
		foreach (object key in keys){
			lvPrefix	+= key.ToString() + ":";
		}
		List<LevelMove> lvResult	= new List<LevelMove>();
		foreach(KeyValuePair<string,LevelMove> pair in msData){
			if( (pair.Key + ":").StartsWith(lvPrefix) ){
				lvResult.Add(pair.Value);
			}
		}
		return lvResult;
	}

	/// <summary>
	/// Fills msData on the first call only and returns the same dictionary instance every time. The
	/// flag is set before any entry is added, so a later call returns whatever the table holds
	/// without filling it again. Dictionary.Add throws on a repeated key, so each key below must
	/// stay unique.
	/// </summary>
	static public Dictionary<string, LevelMove> Dic(){
		if(!msIsInit){
			msIsInit					= true;
			LevelMove					lvLevelMove			;

			// Keys run upward from "7" to "204" with gaps; a number in a gap, such as Tem(8),
			// finds nothing and returns null.
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "7";
			lvLevelMove.LevelCurvy		= "curvy1";		
			// Among entries that follow a curve, Speed is 1 for keys "7" and "10", 2 for "12" and
			// "17", 3 for "23", "40" and "45", and 4 from "46" to the end.
			lvLevelMove.Speed		= 1;		
			lvLevelMove.Rotation		= 0;		
			// Each Add here uses the entry's own key field, so the stored key and the key field
			// agree for every entry in the table.
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "10";
			lvLevelMove.LevelCurvy		= "curvy2";		
			lvLevelMove.Speed		= 1;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "12";
			lvLevelMove.LevelCurvy		= "curvy2";		
			lvLevelMove.Speed		= 2;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "17";
			lvLevelMove.LevelCurvy		= "curvy3";		
			lvLevelMove.Speed		= 2;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			// Entries with "curvy0" set Speed to 0 and a nonzero Rotation instead; this one and
			// the next use 5 and -5, the smallest turns in the table.
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "19";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= 5;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "20";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= -5;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "23";
			lvLevelMove.LevelCurvy		= "curvy4";		
			lvLevelMove.Speed		= 3;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			// Rotation grows to 20 and -20 for keys "30" and "37", then is 30 or -30 for every
			// later "curvy0" entry.
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "30";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= 20;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "37";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= -20;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "40";
			lvLevelMove.LevelCurvy		= "curvy5";		
			lvLevelMove.Speed		= 3;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "45";
			lvLevelMove.LevelCurvy		= "curvy6";		
			lvLevelMove.Speed		= 3;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "46";
			lvLevelMove.LevelCurvy		= "curvy7";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "50";
			lvLevelMove.LevelCurvy		= "curvy8";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "53";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= 30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			// Key "55" is the only entry that uses "curvy9"; the later passes go from "curvy8"
			// straight to "curvy10".
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "55";
			lvLevelMove.LevelCurvy		= "curvy9";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "60";
			lvLevelMove.LevelCurvy		= "curvy10";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "62";
			lvLevelMove.LevelCurvy		= "curvy11";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			// From key "67" the entries repeat a cycle of thirteen: a "curvy0" turn, curves 1 to
			// 3, another turn, curves 4 to 6, another turn, then curves 7, 8, 10 and 11. The three
			// turns in each cycle rotate by -30, -30 and 30, and every curve entry in it has Speed
			// 4.
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "67";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= -30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "69";
			lvLevelMove.LevelCurvy		= "curvy1";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "71";
			lvLevelMove.LevelCurvy		= "curvy2";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "74";
			lvLevelMove.LevelCurvy		= "curvy3";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "76";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= -30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "77";
			lvLevelMove.LevelCurvy		= "curvy4";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "82";
			lvLevelMove.LevelCurvy		= "curvy5";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "85";
			lvLevelMove.LevelCurvy		= "curvy6";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "89";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= 30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "92";
			lvLevelMove.LevelCurvy		= "curvy7";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "95";
			lvLevelMove.LevelCurvy		= "curvy8";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "98";
			lvLevelMove.LevelCurvy		= "curvy10";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "99";
			lvLevelMove.LevelCurvy		= "curvy11";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			// Second pass of the cycle begins here, with the same curves and turn angles as the
			// pass that began at key "67".
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "103";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= -30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "106";
			lvLevelMove.LevelCurvy		= "curvy1";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "109";
			lvLevelMove.LevelCurvy		= "curvy2";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "111";
			lvLevelMove.LevelCurvy		= "curvy3";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "115";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= -30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "116";
			lvLevelMove.LevelCurvy		= "curvy4";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "122";
			lvLevelMove.LevelCurvy		= "curvy5";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "130";
			lvLevelMove.LevelCurvy		= "curvy6";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "135";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= 30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "140";
			lvLevelMove.LevelCurvy		= "curvy7";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "143";
			lvLevelMove.LevelCurvy		= "curvy8";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "145";
			lvLevelMove.LevelCurvy		= "curvy10";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "156";
			lvLevelMove.LevelCurvy		= "curvy11";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			// Third and last pass of the cycle; it ends at key "204", the highest key in the
			// table.
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "158";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= -30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "163";
			lvLevelMove.LevelCurvy		= "curvy1";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "170";
			lvLevelMove.LevelCurvy		= "curvy2";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "171";
			lvLevelMove.LevelCurvy		= "curvy3";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "176";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= -30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "178";
			lvLevelMove.LevelCurvy		= "curvy4";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "182";
			lvLevelMove.LevelCurvy		= "curvy5";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "183";
			lvLevelMove.LevelCurvy		= "curvy6";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "186";
			lvLevelMove.LevelCurvy		= "curvy0";		
			lvLevelMove.Speed		= 0;		
			lvLevelMove.Rotation		= 30;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "188";
			lvLevelMove.LevelCurvy		= "curvy7";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "193";
			lvLevelMove.LevelCurvy		= "curvy8";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "197";
			lvLevelMove.LevelCurvy		= "curvy10";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			lvLevelMove			= new LevelMove( );
			lvLevelMove.key		= "204";
			lvLevelMove.LevelCurvy		= "curvy11";		
			lvLevelMove.Speed		= 4;		
			lvLevelMove.Rotation		= 0;		
			msData.Add(lvLevelMove.key, lvLevelMove);
			
			
		}

		return msData;
	}

	/// <summary>
	/// Joins the keys with colons and no trailing colon, then looks up that exact string, so
	/// Tem(12) and Tem("12") both reach the entry with Speed 2 on "curvy2". At least one key is
	/// required, as keys[0] is read directly. A key not in the table gives null, so callers must
	/// check the result.
	/// </summary>
	static public LevelMove Tem(params object[] keys){
		Dic();
		// A multi-part call such as Tem(7, 1) builds "7:1", which no key in this table has, so it
		// returns null.
		StringBuilder lvStringBuilder = new StringBuilder(keys[0].ToString());
		if (keys.Length > 1) {
			for (int keyId = 1; keyId < keys.Length; keyId++) {
				lvStringBuilder.Append(":").Append(keys[keyId].ToString());
			}
		}
			
		LevelMove value;
		if (msData.TryGetValue(lvStringBuilder.ToString(), out value))
			return value;
		else
			return null;
	}

}
