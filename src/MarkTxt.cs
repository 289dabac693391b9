/*
 * Plain record for one entry of a marker's txt file, holding its name, marker name, size and
 * version as strings.
 */
using UnityEngine;

public class MarkTxt
{
    private string version;
    public string Version  { get; set; }
    private string name;
    public string Name { get; set; }
    private string markerName;
    public string MarkerName { get; set; }
    private string size;
    public string Size { get; set; }

    public void cleardata()
    {
    }
}
