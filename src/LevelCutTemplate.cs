/*
 * Holds a fixed, code-built table of level cut settings keyed by string. Lis and Tem each call Dic
 * first, so the shared msData dictionary is filled once, on whichever lookup runs first, and is
 * never read empty. Both lookups join their arguments with colons: Tem needs the whole key, while
 * Lis matches leading key parts.
 */
using System.Collections.Generic;
using System;
using System.Text;

public class LevelCutTemplate
{
	public string key;

	public		string		SpritePath		;	//资源路径
	public		int			TotalCutCount		;
	public		int			TargetNumberOfPieces		;
	public		string		MoveId		;	//关卡运动
	public		string		PerfectSliceA1		;	//关卡完美切割线Role1
	public		string		PerfectSliceA2		;	//关卡完美切割线Role2
	public		string		PerfectSliceB1		;	//关卡完美切割线Role3
	public		string		PerfectSliceB2		;	//关卡完美切割线Role4
	public		string		PerfectSliceC1		;	//关卡完美切割线Role5
	public		string		PerfectSliceC2		;	//关卡完美切割线Role6
	protected	static		Dictionary<string, LevelCutTemplate>	msData = new Dictionary<string, LevelCutTemplate>	();
	protected	static		bool									msIsInit = false;


	/// <summary>
	/// With no arguments the prefix is empty and every entry matches. Lis("Level1") builds
	/// "Level1:", which matches "Level1:" but would not match a key such as "Level10", because the
	/// trailing colon ends the compare on a key-part boundary.
	/// </summary>
	static public List<LevelCutTemplate> Lis(params object[] keys){
		Dic();
		string				lvPrefix	= string.Empty;
		foreach (object key in keys){
			lvPrefix	+= key.ToString() + ":";
		}
		List<LevelCutTemplate> lvResult	= new List<LevelCutTemplate>();
		foreach(KeyValuePair<string,LevelCutTemplate> pair in msData){
			if( (pair.Key + ":").StartsWith(lvPrefix) ){
				lvResult.Add(pair.Value);
			}
		}
		return lvResult;
	}

	static public Dictionary<string, LevelCutTemplate> Dic(){
		if(!msIsInit){
			msIsInit					= true;
			LevelCutTemplate					lvLevelCutTemplate			;

			lvLevelCutTemplate			= new LevelCutTemplate( );
			lvLevelCutTemplate.key		= "Level1";
			lvLevelCutTemplate.SpritePath		= "level1";		//资源路径
			lvLevelCutTemplate.TotalCutCount		= 1;
			lvLevelCutTemplate.TargetNumberOfPieces		= 2;
			lvLevelCutTemplate.MoveId		= "0";		//关卡运动
			lvLevelCutTemplate.PerfectSliceA1		= "0,3.5";		//关卡完美切割线Role1
			lvLevelCutTemplate.PerfectSliceA2		= "0,-5";		//关卡完美切割线Role2
			lvLevelCutTemplate.PerfectSliceB1		= string.Empty;		//关卡完美切割线Role3
			lvLevelCutTemplate.PerfectSliceB2		= string.Empty;		//关卡完美切割线Role4
			lvLevelCutTemplate.PerfectSliceC1		= string.Empty;		//关卡完美切割线Role5
			lvLevelCutTemplate.PerfectSliceC2		= string.Empty;		//关卡完美切割线Role6
			msData.Add(lvLevelCutTemplate.key, lvLevelCutTemplate);
		}

		return msData;
	}

	/// <summary>
	/// Needs at least one key, since keys[0] is read unconditionally; an absent key yields null
	/// rather than an exception.
	/// </summary>
	static public LevelCutTemplate Tem(params object[] keys){
		Dic();
		StringBuilder lvStringBuilder = new StringBuilder(keys[0].ToString());
		if (keys.Length > 1) {
			for (int keyId = 1; keyId < keys.Length; keyId++) {
				lvStringBuilder.Append(":").Append(keys[keyId].ToString());
			}
		}
			
		LevelCutTemplate value;
		if (msData.TryGetValue(lvStringBuilder.ToString(), out value))
			return value;
		else
			return null;
	}

}
