using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class CsvData  {



    public static List<List<List<string>>> CSVLevelChangeData;

	public static List<List<List<string>>> ReadAndParseCSV(string path){
		List <List<List<string>>> combineData = new List<List<List<string>>>();

		string pathN = "Sheets/"+path;
        Debug.Log("Path: "+ pathN);

        //Open the file
        TextAsset file = Resources.Load(pathN, typeof(TextAsset)) as TextAsset;


        string data = file.text;

        //follow the format of the output data
        List<List<string>> levelData = new List<List<string>>();

		//separate the input into lines
		string[] lines = data.Replace("\r\n", "\n").Split(new char[]{ '\n'});
		for (int i = 0; i<lines.Length; i++){
			

			//separate the lines into the bits between commas.
			//take each thing between commas (cells) and add them to a "species"
			string[] bopDelims = lines[i].Split(new char[]{ ','});

			//make list of all species which will be grouped together in a class
			List <string> drawSpellData = new List<string>();

			// step through each cell
			for (int j = 0; j<bopDelims.Length; j++){

				if(i != 0 && j == 0) 
                {

                    if(!string.IsNullOrEmpty(bopDelims[j]))
                    {
                        combineData.Add(levelData);
					    levelData = new List<List<string>>();
                    }
				}

					//add each cell to the drawSpell List
					drawSpellData.Add (bopDelims [j]);

			}
			//add drawSpellData to Species List (every cell to levelData)
			levelData.Add(drawSpellData);

		}

        //level Data would be added to the onjList
        combineData.Add(levelData);

        return combineData;

    }





}
