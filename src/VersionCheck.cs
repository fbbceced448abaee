/*
 * Compares the version in one spreadsheet cell with this component's version and reports it.
 */
using UnityEngine;

public class VersionCheck : MonoBehaviour {

	public string version;

	public GUIText status;

	public GoSheets sheets;

	void Start() {
		sheets.GetCell("https://docs.google.com/spreadsheets/u/0/d/VERSION_SHEET_ID/export?format=tsv&id=VERSION_SHEET_ID&gid=0", 1, 2, OnCheck);
	}

	void OnCheck(string url = "", int column = 0, int row = 0, string value = "") {
		// This is an exact string match, so any difference asks for an update.
		if (value == version) {
			status.text = "Your game is up to date!";
		} else {
			status.text = "Please, update your game :(";
		}
	}

}
