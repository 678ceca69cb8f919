/*
 * Loads a text asset through Resources and splits each non-empty line at commas into csvDatas,
 * replacing the rows of any earlier read; fields are neither trimmed nor unquoted.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVReader {
	//読み込んだ行(カンマ区切り)
	public List<string[]> csvDatas = new List<string[]>();

	//Resources/<path>.csv を読み込む
	public void CSVRead(string path){
		TextAsset csvFile = Resources.Load(path) as TextAsset;
		StringReader reader = new StringReader(csvFile.text);
		csvDatas.Clear();
		while(reader.Peek() > -1){
			string line = reader.ReadLine();
			if(line.Length > 0){
				csvDatas.Add(line.Split(','));
			}
		}
	}
}
