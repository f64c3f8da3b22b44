using UnityEngine;


using System.Collections.Generic;
using System.Xml;

public class GameTIshi : MonoBehaviour {
	public static GameTIshi instance;
	public static Dictionary<string,Dictionary<string,string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();
	void Start()
	{
		instance = this;
		if (langhuageDire.Count==0)
		{
			newRead();
		}

		
	}
	public static string getInfo(int gameID)
	{
		string change = string.Empty;
		if (UnityEngine.Application.systemLanguage == SystemLanguage.Chinese || UnityEngine.Application.systemLanguage == SystemLanguage.ChineseSimplified || UnityEngine.Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			change = "中国";
			
		}
		else if (UnityEngine.Application.systemLanguage == SystemLanguage.Japanese)
		{
			change = "日本";
		}
		else
		{
			change = "美国";    
		}
		if (!langhuageDire.ContainsKey(string.Empty+gameID))
		{
			print ("当前EXCEl里没有该游戏提示，请添加GameID--"+gameID);
			return string.Empty;
		}
		if (!langhuageDire [string.Empty + gameID].ContainsKey (change))
		{
			print ("当前EXCEl里没有该国家提示，请添加Contury--"+change);
			return string.Empty;
		}
		return langhuageDire [string.Empty + gameID] [change];
	}
	private void newRead()
	{
		XmlDocument xd = new  XmlDocument();
		xd.XmlResolver = null;
		TextAsset index = (TextAsset)Resources.Load("Data/GameTip") as TextAsset;
		xd.LoadXml(index.text);
		XmlNodeList contextlist = null;
		foreach (XmlNode xn1 in xd.LastChild.ChildNodes)
		{
			if (xn1.Attributes.Count > 0 && xn1.Attributes[0].Value == "Sheet1")
			{
				contextlist = xn1.FirstChild.ChildNodes;	// Sheet1标签下的全部Row标签
			}
		}
		if (contextlist != null)
		{
			int mmm = 0;
			foreach (XmlNode xn1 in contextlist)	// 读到的所有Row标签
			{
				if (xn1.Name == "Row")	// 如果是一行
				{
					mmm++;
					if (mmm == 1)
					{
						continue;
					}
					if (xn1.ChildNodes[0] != null && xn1.ChildNodes[0].ChildNodes[0] != null)
					{
						Dictionary<string,string> mydir = new Dictionary<string, string>();
						string id = xn1.ChildNodes[0].ChildNodes[0].InnerText;
						string id1 = string.Empty;
						string context = string.Empty;
						if (xn1.ChildNodes.Count == 3)
						{
							id1 = xn1.ChildNodes[1].ChildNodes[0].InnerText;
							context = xn1.ChildNodes[2].ChildNodes[0].InnerText;
						}
						if (xn1.ChildNodes.Count > 3)
						{
							id1 = xn1.ChildNodes[2].ChildNodes[0].InnerText;
							context = xn1.ChildNodes[3].ChildNodes[0].InnerText;
						}
						mydir.Add(id,context);
						if (id == string.Empty)
						{
							return;
						}
						if (!langhuageDire.ContainsKey(id1))
						{
							langhuageDire.Add(id1,mydir);
						}
						else
						{
							if (!langhuageDire[id1].ContainsKey(id))
							{
								langhuageDire[id1].Add(id,context);
							}
							else
							{
								langhuageDire[id1][id] = context;
							}
						}
							
					}
				}
			}
		}
	}
}
