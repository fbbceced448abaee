/*
 * Fetches four cells from one exported spreadsheet and shows them as a name and three labelled
 * stats.
 */
using UnityEngine;

public class GetStats : MonoBehaviour {

	public GUIText name;
	public GUIText stat1;
	public GUIText stat2;
	public GUIText stat3;

	public GoSheets sheets;

	/// <summary>
	/// All four calls ask for column 2 with a different row, because GetStat tells results apart by
	/// row, not by call order.
	/// </summary>
	void Start() {
		sheets.GetCell("https://docs.google.com/spreadsheets/u/0/d/STATS_SHEET_ID/export?format=tsv&id=STATS_SHEET_ID&gid=0", 2, 1, GetStat);
		sheets.GetCell("https://docs.google.com/spreadsheets/u/0/d/STATS_SHEET_ID/export?format=tsv&id=STATS_SHEET_ID&gid=0", 2, 2, GetStat);
		sheets.GetCell("https://docs.google.com/spreadsheets/u/0/d/STATS_SHEET_ID/export?format=tsv&id=STATS_SHEET_ID&gid=0", 2, 3, GetStat);
		sheets.GetCell("https://docs.google.com/spreadsheets/u/0/d/STATS_SHEET_ID/export?format=tsv&id=STATS_SHEET_ID&gid=0", 2, 4, GetStat);
	}

	/// <summary>
	/// Every request shares this callback, so the returned column and row choose which text
	/// receives the value. Any cell outside column 2, rows 1 to 4, is ignored.
	/// </summary>
	void GetStat(string url = "", int column = 0, int row = 0, string value = "") {
		if (column == 2 && row == 1) {
			name.text = value;
		} else if (column == 2 && row == 2) {
			stat1.text = "ATK: " + value;
		} else if (column == 2 && row == 3) {
			stat2.text = "MGC: " + value;
		} else if (column == 2 && row == 4) {
			stat3.text = "DEF: " + value;
		}
	}

}
