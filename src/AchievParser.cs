using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Reads the achievements from the XML file; one claimed earlier, stored in PlayerPrefs as
/// "AchiveID" plus its ID with the value 1, comes back finished.
/// </summary>
public class AchievParser
{
    private TextAsset achivmentFile;

    public AchievParser(TextAsset achivmentFile)
    {
        this.achivmentFile = achivmentFile;
    }

    public List<AchivmentModel> LoadData()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(AchivmentList));
        AchivmentList list = (AchivmentList)serializer.Deserialize(new StringReader(achivmentFile.text));
        foreach (AchivmentModel item in list.Items)
        {
            if (PlayerPrefs.GetInt("AchiveID" + item.ID) == 1)
            {
                item.Finished = true;
            }
        }
        return list.Items;
    }
}
