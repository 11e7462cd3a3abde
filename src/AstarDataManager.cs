/*
 * Finds a route across one area of the tile map using an A*-style search with four-way moves, unit
 * step cost and Manhattan-distance estimates. createAstarList must run first, since it builds the
 * master list of walkable cells for the current area. Each initList call copies those cells into
 * the unvisited list, puts the start on the open list, and runs startParse. startParse repeatedly
 * takes the lowest-score open cell, closes it, and opens its unvisited neighbours through
 * addOpenList. When the goal is picked, the route is read back through the owner links.
 */
using UnityEngine;
using System.Collections.Generic;

public class AstarDataManager
{
	//すべてのデータを格納しておくリスト
	List<AstarData> astar_list;

	//ゴールか否かのオープンリスト未格納リスト
	List<AstarData> none_list;

	//ゴールか否かの判定にかけたが、隣り合ったデータが出てこなかったオープンリストか判定していないリスト
	List<AstarData> open_list;

	//ゴールか否かの判定にかけ且つオープンリストの判定に掛けた済みのリスト
	List<AstarData> close_list;

	//ゴール地点のデータ
	AstarData goalData;

	public AstarDataManager ()
	{
	}

	//astarの初期データ作成
	public void createAstarList(List<List<MapPartsData>> mapDataList)
	{
		//リストが空なら作成 作成済みならクリア
		if (astar_list == null) {
			astar_list = new List<AstarData> ();

		} else {
			astar_list.Clear ();
		}

		GameCommon gameCommon = GameCommon.m_instance;
		for (int i = 0; i < gameCommon.mapchip_y; i++) {
			// Rows for every area are stacked in one list, so area n starts at row mapchip_y * n.
			// For example, with mapchip_y 10 and nowAreaNo 2, row i=0 is mapDataList[20].
			List<MapPartsData> mapPartsY = mapDataList [i + gameCommon.mapchip_y * gameCommon.nowAreaNo];
			for (int j = 0; j < gameCommon.mapchip_x; j++) {
				MapPartsData mapPartsData = mapPartsY [j];

				//湯気以外を格納していく ここでAstarData格納するか生成して格納するかでデバック時に生成
				if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_NON || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_STARTPOINT || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_MOVEAREA) {
					AstarData data = new AstarData ();
					data.cost = 0;
					data.heuristic = 0;
					data.score = 0;
					// Cell positions come from each part's mapPoint rather than from i and j, and
					// the searches match cells by these coordinates.
					data.pos_x = (int)mapPartsData.mapPoint.x;
					data.pos_y = (int)mapPartsData.mapPoint.y;
					data.ownerData = null;
					astar_list.Add (data);
				}
			}
		}

	}

	//オープンリストを参照して小さい合計値を返す
	AstarData getCheckData()
	{
		AstarData checkData = null;
		int minScore = 0;

		// Two passes: first find the lowest score, then take a cell with that score. With ties,
		// the last one in list order wins. It returns null on an empty open list, which
		// startParse's loop guard prevents.
		for (int k = 0; k < open_list.Count; k++) {
			AstarData data = open_list [k];
			if (k == 0) {
				minScore = data.score;
				continue;
			}
			if (minScore > data.score) {
				minScore = data.score;
			}
		}

		foreach (AstarData data in open_list) {
			if (data.score == minScore) {
				checkData = data;
			}
		}

		return checkData;
	}

	//隣接するマスに未格納リストの中でまだゴールでも無くオープンリストで無いマスを格納する
	void addOpenList(AstarData check_data)
	{
		// Left, up, down and right neighbours as paired x and y entries; diagonal cells are never
		// opened.
		int[] checkArrayX = {check_data.pos_x-1,check_data.pos_x, check_data.pos_x,check_data.pos_x+1};
		int[] checkArrayY = {check_data.pos_y,check_data.pos_y-1, check_data.pos_y+1,check_data.pos_y};

		//ここ降順を使わないと例外処理が入るかもしれない
		for (int j = none_list.Count - 1; j >= 0; j--) 
		{
			// Going backwards keeps the indices of cells not yet checked valid after Remove shifts
			// later entries.
			AstarData data = none_list[j];

			if (data.pos_x == checkArrayX [0] && data.pos_y == checkArrayY [0]
				|| data.pos_x == checkArrayX [1] && data.pos_y == checkArrayY [1]
				|| data.pos_x == checkArrayX [2] && data.pos_y == checkArrayY [2] 
				|| data.pos_x == checkArrayX [3] && data.pos_y == checkArrayY [3]
			) {
				// Only unvisited cells are opened, so a cell's cost is set once, when it is first
				// reached, and never lowered. Example: from a cell with cost 2, a neighbour 3
				// columns and 1 row from the goal gets cost 3, heuristic 4 and score 7.
				none_list.Remove (data);
				open_list.Add (data);
				data.cost = check_data.cost + 1;
				data.heuristic = Mathf.Abs (goalData.pos_x - data.pos_x) + Mathf.Abs (goalData.pos_y - data.pos_y);
				data.score = data.cost + data.heuristic;
				data.ownerData = check_data;
			}
		}

	}

	//親データがnull出ないなら代入 nullなら終了判定　nullならnullを返すように変更
	AstarData ownerCheck (AstarData c_data)
	{

		// Null marks the start cell, which is never given an owner.
		if (c_data.ownerData != null) {
			return c_data.ownerData;
		}

		return null;
	}

	//ゴールとオープンリストの判定からリスト移動と最後のリストを作成
	List<AstarData> startParse()
	{
		// Stays empty if the open list runs out without reaching the goal, so an unreachable goal
		// gives an empty route.
		List<AstarData> routeList = new List<AstarData> ();

		while (open_list.Count != 0) {

			AstarData checkData = getCheckData ();

			//ゴール判定
			if (checkData == goalData) {
				//最終的な経路
				bool flag = true;
				// The route is built goal first by following owner links back toward the start.
				AstarData routeData = checkData;
				routeList.Add (routeData);

				while (flag) {

					routeData = ownerCheck (routeData);

					if (routeData != null) {
						routeList.Add (routeData);
					} else {
						flag = false;
						// The last cell added is the start, whose owner is null. Dropping it
						// leaves the route from the goal back to the first step. If the start is
						// the goal, the result is empty.
						AstarData last = routeList [routeList.Count - 1];
						routeList.Remove (last);
						break;
					}
				}
				break;
			}

			//リスト移動
			open_list.Remove (checkData);
			// Closed cells are never reopened, because addOpenList only takes cells from the
			// unvisited list.
			close_list.Add (checkData);
			//マス作成
			addOpenList (checkData);
		}

		return routeList;
	}

	//リスト初期化
	public List<AstarData> initList(Vector2 startPoint, Vector2 goalPoint)
	{
		//リストが空なら作成 作成済みならクリア
		if (none_list == null && open_list == null && close_list == null) {
			none_list = new List<AstarData> ();
			// Copies leave astar_list at its zero costs and null owners, so every search starts
			// fresh.
			foreach (AstarData astarData in astar_list) {
				none_list.Add (astarData.getCopy());	
			}
			open_list = new List<AstarData> ();
			close_list = new List<AstarData> ();
		} else {
			none_list.Clear ();

			foreach (AstarData astarData in astar_list) {
				none_list.Add (astarData.getCopy());	
			}

			open_list.Clear ();
			close_list.Clear ();
		}

		goalData = null; //ゴール変更時にクリアされるように初期化

		GameCommon gameCommon = GameCommon.m_instance;

		AstarData startData = null;

		//スタート地点とゴール地点を判定 その後、新規リストに格納
		foreach (AstarData astarData in none_list) {

			int x = (int)startPoint.x;
			int y = (int)startPoint.y;
			int gX = (int)goalPoint.x;
			int gY = (int)goalPoint.y;

			// The start's y is shifted by mapchip_y * nowAreaNo to match stored coordinates, but
			// the goal is compared as given. For example, start (3,1) in area 2 with mapchip_y 10
			// matches the cell at (3,21).
			if ((astarData.pos_x == x && astarData.pos_y == y+gameCommon.mapchip_y * gameCommon.nowAreaNo)) {
				startData = astarData;
			}

			if ((astarData.pos_x == gX && astarData.pos_y == gY)) {
				goalData = astarData;
			} 
		}

		none_list.Remove (startData);
		open_list.Add (startData);
		// The start keeps cost 0 from the master copy, so its score equals its Manhattan distance
		// to the goal.
		startData.heuristic = Mathf.Abs (goalData.pos_x - startData.pos_x) + Mathf.Abs (goalData.pos_y - startData.pos_y);
		startData.score = startData.cost + startData.heuristic;
		return startParse ();
	}
		

}
