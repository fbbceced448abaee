/*
 * Reads one spreadsheet cell, treats its text as an image URL, and shows the downloaded image.
 */
using UnityEngine;
using System.Collections;

public class GetTexture : MonoBehaviour {

	public GUITexture nettex;

	public GoSheets sheets;

	// Use this for initialization
	void Start () {
		sheets.GetCell("https://docs.google.com/spreadsheets/u/0/d/TEXTURE_SHEET_ID/export?format=tsv&id=TEXTURE_SHEET_ID&gid=0", 2, 1, GetTex);
	}

	void GetTex(string url = "", int column = 0, int row = 0, string value = "") {
		StartCoroutine(LoadTexture(value));
	}

	IEnumerator LoadTexture(string value) {
		WWW www = new WWW(value);
		// Yielding waits for the download to finish before its texture is read.
		yield return www;
		nettex.guiTexture.texture = www.texture;
	}
}
