/*
 * Plain data holder with 26 stage flags and 9 memo flags, all int auto-properties that start at 0
 * when an instance is constructed. No member here reads them or gives them meaning; they are only
 * stored and returned as they are set.
 */
using UnityEngine;

public class EventSaveData
{
	public EventSaveData ()
	{
	}

	/// <summary>
	/// Ints rather than bools, so each flag can hold values other than 0 and 1.
	/// </summary>
	public int stageFlag1 {get;set;}
	public int stageFlag2 {get;set;}
	public int stageFlag3 {get;set;}
	public int stageFlag4 {get;set;}
	public int stageFlag5 {get;set;}
	public int stageFlag6 {get;set;}
	public int stageFlag7 {get;set;}
	public int stageFlag8 {get;set;}
	public int stageFlag9 {get;set;}
	public int stageFlag10 {get;set;}
	public int stageFlag11 {get;set;}
	public int stageFlag12 {get;set;}
	public int stageFlag13 {get;set;}
	public int stageFlag14 {get;set;}
	public int stageFlag15 {get;set;}
	public int stageFlag16 {get;set;}
	public int stageFlag17 {get;set;}
	public int stageFlag18 {get;set;}
	public int stageFlag19 {get;set;}
	public int stageFlag20 {get;set;}
	public int stageFlag21 {get;set;}
	public int stageFlag22 {get;set;}
	public int stageFlag23 {get;set;}
	public int stageFlag24 {get;set;}
	public int stageFlag25 {get;set;}
	public int stageFlag26 {get;set;}

	/// <summary>
	/// Memo flags are separate from the stage flags and are numbered 1 to 9.
	/// </summary>
	public int memoFlag1 {get;set;}
	public int memoFlag2 {get;set;}
	public int memoFlag3 {get;set;}
	public int memoFlag4 {get;set;}
	public int memoFlag5 {get;set;}
	public int memoFlag6 {get;set;}
	public int memoFlag7 {get;set;}
	public int memoFlag8 {get;set;}
	public int memoFlag9 {get;set;}
}
