/*
 * Reads per-game tip texts from an XML spreadsheet resource into a static map keyed first by game
 * ID, then by country key, and answers lookups from that map. The first Start call fills the map
 * once, and until then getInfo returns empty strings.
 */
using UnityEngine;


using System.Collections.Generic;
using System.Xml;

public class GameTIshi : MonoBehaviour {
	public static GameTIshi instance;
	public static Dictionary<string,Dictionary<string,string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();
	void Start()
	{
		instance = this;
		// A partly loaded map also counts as loaded, so the data is never read a second time.
		if (langhuageDire.Count==0)
		{
			newRead();
		}

		
	}
	public static string getInfo(int gameID)
	{
		string country = string.Empty;
		if (UnityEngine.Application.systemLanguage == SystemLanguage.Chinese || UnityEngine.Application.systemLanguage == SystemLanguage.ChineseSimplified || UnityEngine.Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			country = "中国";
			
		}
		else if (UnityEngine.Application.systemLanguage == SystemLanguage.Japanese)
		{
			country = "日本";
		}
		else
		{
			country = "美国";    
		}
		// IDs are compared as text, so getInfo(3) looks up "3". A missing ID or country logs a
		// message and returns an empty string.
		if (!langhuageDire.ContainsKey(string.Empty+gameID))
		{
			print ("当前EXCEl里没有该游戏提示，请添加GameID--"+gameID);
			return string.Empty;
		}
		if (!langhuageDire [string.Empty + gameID].ContainsKey (country))
		{
			print ("当前EXCEl里没有该国家提示，请添加Contury--"+country);
			return string.Empty;
		}
		return langhuageDire [string.Empty + gameID] [country];
	}
	private void newRead()
	{
		XmlDocument xd = new  XmlDocument();
		// With no resolver, external resources referenced by the XML are not fetched while
		// parsing.
		xd.XmlResolver = null;
		TextAsset index = Resources.Load("Data/GameTip") as TextAsset;
		xd.LoadXml(index.text);
		XmlNodeList contextlist = null;
		foreach (XmlNode xn1 in xd.LastChild.ChildNodes)
		{
			// Rows come from the first child of the node whose first attribute is "Sheet1".
			if (xn1.Attributes.Count > 0 && xn1.Attributes[0].Value == "Sheet1")
			{
				contextlist = xn1.FirstChild.ChildNodes;	// Sheet1标签下的全部Row标签
			}
		}
		if (contextlist != null)
		{
			int rowNumber = 0;
			foreach (XmlNode xn1 in contextlist)	// 读到的所有Row标签
			{
				if (xn1.Name == "Row")	// 如果是一行
				{
					rowNumber++;
					// Row one is a header row and is skipped.
					if (rowNumber == 1)
					{
						continue;
					}
					if (xn1.ChildNodes[0] != null && xn1.ChildNodes[0].ChildNodes[0] != null)
					{
						Dictionary<string,string> mydir = new Dictionary<string, string>();
						string country = xn1.ChildNodes[0].ChildNodes[0].InnerText;
						string gameID = string.Empty;
						string context = string.Empty;
						// A three-cell row holds country, ID and text. In a longer row the second
						// cell is skipped, and ID and text come from the third and fourth cells.
						if (xn1.ChildNodes.Count == 3)
						{
							gameID = xn1.ChildNodes[1].ChildNodes[0].InnerText;
							context = xn1.ChildNodes[2].ChildNodes[0].InnerText;
						}
						if (xn1.ChildNodes.Count > 3)
						{
							gameID = xn1.ChildNodes[2].ChildNodes[0].InnerText;
							context = xn1.ChildNodes[3].ChildNodes[0].InnerText;
						}
						mydir.Add(country,context);
						// An empty country stops loading, so no later rows are read.
						if (country == string.Empty)
						{
							return;
						}
						if (!langhuageDire.ContainsKey(gameID))
						{
							langhuageDire.Add(gameID,mydir);
						}
						else
						{
							if (!langhuageDire[gameID].ContainsKey(country))
							{
								langhuageDire[gameID].Add(country,context);
							}
							else
							{
								langhuageDire[gameID][country] = context;
							}
						}
							
					}
				}
			}
		}
	}
}
