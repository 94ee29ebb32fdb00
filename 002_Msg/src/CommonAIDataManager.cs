/*
 * Parses downloaded AI spreadsheet text into condition-and-action entries and finds one by AI
 * status. DataProcess splits the text into chunks and parses each chunk into rows appended to
 * AICommandDatas, which nothing here clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>共通AI制御用CSV</summary>
public class CommonAIDataManager : DataConvertBase<CommonAIDataManager>
{
	public bool useLog = false;

	/// <summary>スプレッドシートの場所</summary>
	protected const string dataLink = "YOUR_AI_SPREADSHEET_ID";

	/// <summary>ダウンロードしたデータの番号</summary>
	public int downloadIndex;

	/// <summary>file名を取り、データーを取得する</summary>
	/// <returns></returns>
	public override IEnumerator LoadData()
	{
		yield return DataDownloader.Downloader(AfterDownload, DataLink, true);

	}

	/// <summary>結果を渡す処理</summary>
	/// <param name="data">結果テキスト</param>
	public override void DataProcess(string data)
	{
		// StringSplitOptions.None keeps empty chunks, so downloadIndex counts every separated
		// piece.
		foreach (var item in data.Split(new string[]{DataDownloader.DetachString}, StringSplitOptions.None))
		{
			setAIListData(item.ToString());
			downloadIndex++;
		}
	}

	/// <summary> AIの条件、アクションデータ</summary>
	public List<CommonAiList.CommonAiData> AICommandDatas = new List<CommonAiList.CommonAiData>();

    // AI、スキル使用状態を返す
	public CommonAiList.CommonAiData GetAIActionState(CommonAiStatus status)
	{
		// The first entry with a matching status wins; with no match a new entry with Id -1 is
		// returned instead of null.
		foreach (var action in AICommandDatas)
		{
			if (action.AiStatus == status) return action;
		}

		return new CommonAiList.CommonAiData() { Id = -1 };
	}

	//-- ここから下はパース

	/// <summary>データを振り分けて登録する</summary>
	/// <param name="data">結果テキスト</param>
	void setAIListData(string data)
	{
		var datas = data.Split('\n');
		int cnt = 0;

		// Row 0 is skipped as a header, and parsing stops at the first row whose first cell is
		// empty.
		for (int i = 1; i < datas.Length; ++i)
		{
			var data2 = new List<CommonAiList.AiActionInfo>();

			var childDatas = datas[i].Split(',');

			if (childDatas[0].Length == 0) break;

			// After three leading cells, the cells come in threes: action number, an unread cell,
			// then probability. Only actions from 0 up to but excluding UNKNOW are kept.
			for (int num = 3; num < childDatas.Length; num += 3)
			{
				if (childDatas[num].Length == 0) continue;

				int action = -1;
				int.TryParse(childDatas[num].Trim(), out action);

				int probability = 0;
				int.TryParse(childDatas[num + 2].Trim(), out probability);

				// 未定義のアクションデータの場合は無視
				CommonAiActions id = CommonAiActions.UNKNOW;
				if (action >= 0 && action < (int)CommonAiActions.UNKNOW)
				{
					id = (CommonAiActions)action;
				}

				if (id != CommonAiActions.UNKNOW)
				{
					data2.Add(new CommonAiList.AiActionInfo()
					{
						Action = id,
						ActionProbability = probability
					});
				}
			}

			// Id is the row index minus one. Status uses that same value, minus 10 past row 21,
			// and rows 13 to 22 become TURN. For example, row 5 gives status 4, and row 23 gives
			// Id 22 and status 12.
			int id2 = i - 1;
			if (i > 21) id2 -= 10;

			var icn = CommonAiStatus.UNKNOW;
			icn = (CommonAiStatus)id2;
			if (i - 1 >= 12 && i - 1 < 22) icn = CommonAiStatus.TURN;

			AICommandDatas.Add(new CommonAiList.CommonAiData()
			{
				Id = i - 1,
				AiStatus = icn,
				Actions = data2.ToList()
			});

			cnt++;
		}
	}
}
