/*
 * One grid cell in the route search: the step cost from the start, the Manhattan estimate to the
 * goal, their sum as score, the cell's position, and the cell it was reached from.
 */
using UnityEngine;

public class AstarData
{
	public int cost;
	public int heuristic;
	public int score;
	public int pos_x;
	public int pos_y;
	public AstarData ownerData;

	public AstarData ()
	{
	}

	/// <summary>
	/// Shallow copy, so the copy shares the same ownerData reference.
	/// </summary>
	public AstarData getCopy()
	{
		return new AstarData {
			cost = this.cost,
			heuristic = this.heuristic,
			score = this.score,
			pos_x = this.pos_x,
			pos_y = this.pos_y,
			ownerData = this.ownerData
		};
	}

}
