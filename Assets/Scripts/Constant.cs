using System.Collections.Generic;

/// <summary>
/// The game's data tables, read from the CSV sheets in Resources/Sheets. Each table is grouped by
/// CsvData: group 0 is the header, then one group per level or mission.
/// </summary>
public static class Constant
{
	/// <summary>Per level: column 5 the recommended weapon fire power, column 6 the recommended armour health.</summary>
	public static List<List<List<string>>> CSVConfigurationLoading;

	/// <summary>Per mission of episode 1: column 1 the objective, commas written as '#'.</summary>
	public static List<List<List<string>>> CSVEpisode1;

	public static void PopulateTextAssets()
	{
		CSVConfigurationLoading = CsvData.ReadAndParseCSV("ConfigurationLoading");
		CSVEpisode1 = CsvData.ReadAndParseCSV("Episode1");
	}
}
