using UnityEngine;
using System.Collections;

/// <summary>
/// Reads one cell of an online sheet exported as TSV. Columns and rows count from 1.
/// </summary>
public class GoSheets : MonoBehaviour {

	public delegate void CellCallback(string url, int column, int row, string value);

	public void GetCell(string url, int column, int row, CellCallback callback) {
		StartCoroutine(Download(url, column, row, callback));
	}

	IEnumerator Download(string url, int column, int row, CellCallback callback) {
		WWW www = new WWW(url);
		yield return www;

		if (!string.IsNullOrEmpty(www.error)) {
			Debug.Log("GoSheets: " + url + " failed: " + www.error);
			yield break;
		}

		string[] rows = www.text.Split('\n');
		string[] cells = row <= rows.Length ? rows[row - 1].TrimEnd('\r').Split('\t') : new string[0];
		callback(url, column, row, column <= cells.Length ? cells[column - 1] : string.Empty);
	}
}
