/*
 * Reads talk CSV text. CSVLoadToList groups lines by their leading talk number, and SplitCsvGrid
 * turns one group into a grid of rows by 15 columns.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MyLib
{
	/// <summary>
	/// トークCSV：1行＝トーク番号＋15列（0:テキスト … 14:文字色）
	/// </summary>
	public static class MyCSV
	{
		public const int iColumnNum = 15;

		/// <summary>
		/// トーク番号ごとに行をまとめる（番号の列は外す）
		/// </summary>
		public static Dictionary<int, string> CSVLoadToList(ref TextAsset taCsvFile)
		{
			Dictionary<int, string> dicTalk = new Dictionary<int, string>();
			foreach(string strLine in taCsvFile.text.Replace("\r", "").Split('\n'))
			{
				int iComma = strLine.IndexOf(',');
				int iTalkNum;
				if(iComma < 0 || !int.TryParse(strLine.Substring(0, iComma), out iTalkNum)){ continue; }

				string strRow = strLine.Substring(iComma + 1);
				// Lines with the same number join with "\n" in file order: "3,a" and "3,b" give
				// entry 3 = "a\nb". Lines with no comma or a non-numeric first field are skipped.
				dicTalk[iTalkNum] = dicTalk.ContainsKey(iTalkNum) ? dicTalk[iTalkNum] + "\n" + strRow : strRow;
			}
			return dicTalk;
		}

		/// <summary>
		/// 1トークを[行, 列]にする：行数はトークの行数どおり
		/// </summary>
		public static string[,] SplitCsvGrid(string strTalk)
		{
			string[] strArrRow = strTalk.Split('\n');
			string[,] strGrid = new string[strArrRow.Length, iColumnNum];
			for(int iRow = 0; iRow < strArrRow.Length; iRow++)
			{
				string[] strArrCol = strArrRow[iRow].Split(',');
				for(int iCol = 0; iCol < iColumnNum; iCol++)
				{
					// Short rows are padded with "", and columns past 15 are dropped; a comma
					// inside a field splits it like any other.
					strGrid[iRow, iCol] = iCol < strArrCol.Length ? strArrCol[iCol] : "";
				}
			}
			return strGrid;
		}
	}
}
