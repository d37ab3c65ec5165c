/*
 * Loads description entries from an XML text asset into a dictionary keyed by sid, and serves
 * lookups by sid through a lazily created single instance. The first access to Instance runs the
 * private constructor, which loads the default asset from Resources, so lookups normally find the
 * dictionary already filled. Passing another asset adds its entries to the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ConfigContext
{

	public Dictionary<int, DescriptionModel> _descriptionModelDic;

    private static ConfigContext _instance = null;
    private ConfigContext()
    {
        LoadDescriptionConfig();
    }

    public static ConfigContext Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConfigContext();
            }
            return _instance;
        }
    }

	/// <summary>
	/// Each transforms/rotation element needs sid, name, desc and asset attributes. A missing
	/// attribute or a non-integer sid throws, and Add throws on a sid already in the dictionary,
	/// including one from an earlier load.
	/// </summary>
	public void LoadDescriptionConfig(TextAsset asset = null)
	{
		if (_descriptionModelDic == null)
		{
			_descriptionModelDic = new Dictionary<int, DescriptionModel>();
		}		

		if(asset==null)
		{
			string path = "Config/Description";
			
			asset = Resources.Load(path) as TextAsset;
			
		}
		
		if(asset == null)
		{
			return;
		}
		XmlDocument xmlDoc = new XmlDocument();
	
		xmlDoc.LoadXml(asset.text);
		
		XmlNodeList nodeList = xmlDoc.SelectNodes("transforms/rotation");

	    foreach (XmlNode element in nodeList)
		{
			DescriptionModel model = new DescriptionModel();
			
			model.sid = int.Parse(element.Attributes.GetNamedItem("sid").Value);
			model.name = element.Attributes.GetNamedItem("name").Value;
			model.desc = element.Attributes.GetNamedItem("desc").Value;
            model.asset = element.Attributes.GetNamedItem("asset").Value;
			
			_descriptionModelDic.Add(model.sid, model);

		}
	}

	public DescriptionModel GetDescriptionModelFromSid(int sid)
	{
		if (_descriptionModelDic == null)
		{
			LoadDescriptionConfig();
		}
		
		// An empty dictionary returns null without the warning logged for an unknown sid.
		if (_descriptionModelDic == null || _descriptionModelDic.Count <= 0)
		{
			return null;
		}
		
		DescriptionModel model = null;
		_descriptionModelDic.TryGetValue(sid, out model);
		
		if (model != null)
		{
			return model;
		}else 
		{
			Debug.LogWarning("can't find sid =  " + sid + " DescriptionModel!!");
			return null;
		}
	}
}
