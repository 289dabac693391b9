/*
 * Plain record for one marker: its id, display name, and the URLs of its .dat, .xml and .txt
 * files, filled from a marker-list entry.
 */
using UnityEngine;

public class MarkModel 
{
    private int id;
    public int Id { get; set; }
    private string name;
    public string Name { get; set; }
    private string datURL;
    public string DatURL { get; set; }
    private string xmlURL;
    public string XmlURL { get; set; }
    private string txtURL;
    public string TxtURL { get; set; }
    public void cleardata()
    {
        MarkModel m = new MarkModel();
        m = null;
    }

}
