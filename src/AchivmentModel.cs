/*
 * Holds one achievement as read from XML, mapping element names such as typeAchiev and typeAnimal
 * to properties; the adapter sets the public active field each time it rebuilds the list and flips
 * Finished when the player claims the reward.
 */
using System.Xml.Serialization;

[XmlType("achievement")]
public class AchivmentModel
{   
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create instances while reading.
    /// </summary>
    public AchivmentModel()
    {
    }
    public AchivmentModel(int iD, int progress, int reward, string title, string description, string achivmentType, string achivmentAnimalSubtitle, bool finished)
    {
        this.ID = iD;
        this.Reward = reward;
        this.Title = title;
        this.Description = description;
        this.Progress = progress;
        this.AchivmentType = achivmentType;
        this.AchivmentAnimalSubtitle = achivmentAnimalSubtitle;
        this.Finished = finished;
    }

    /// <summary>
    /// Element names come from these attributes, not the property names, so the XML must use ID,
    /// progress, reward, title, description, typeAchiev, typeAnimal and finished.
    /// </summary>
    [XmlElement("ID")]
    public int ID { get; set; } 
    [XmlElement("progress")]
    public int Progress { get; set; }
    [XmlElement("reward")]
    public int Reward { get; set; } 
    [XmlElement("title")]
    public string Title { get; set; }   
    [XmlElement("description")]
    public string Description { get; set; }  
    [XmlElement("typeAchiev")]
    public string AchivmentType { get; set; }
    [XmlElement("typeAnimal")]
    public string AchivmentAnimalSubtitle { get; set; }   
    [XmlElement("finished")]
    public bool Finished { get; set; }
    public bool active;

    /// <summary>
    /// Joins every field into one line for logging.
    /// </summary>
    public override string ToString()
    {
        return "Achvment model parameters ID " + this.ID +
                " progress "+ this.Progress+ 
                " Reward "+ this.Reward+ 
                " title "+this.Title +
                " Description " + this.Description+ 
                " AchivmentType " +this.AchivmentType + 
                " description " + this.Description +
                " typeAchiev " + this.AchivmentType +
                " typeAnimal " + this.AchivmentAnimalSubtitle +
                " Finished " + this.Finished;
    }
}
