/*
 * Root wrapper that XmlSerializer maps to an achievements element holding repeated achievement
 * entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("achievements")]
public class AchivmentList
{
    public AchivmentList()
    {
        Items = new List<AchivmentModel>();
    }

    /// <summary>
    /// Each achievement child element becomes one list entry, and the constructor starts the list
    /// empty rather than null.
    /// </summary>
    [XmlElement("achievement")]
    public List<AchivmentModel> Items { get; set; }
}
