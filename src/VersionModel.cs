/*
 * The versions of the downloaded resources, by material name: NewVersion as the server gives them,
 * OldVersion as saved with the local copies (Version.txt).
 */
using System.Collections.Generic;

public class VersionModel
{
    public Dictionary<string, object> NewVersion = new Dictionary<string, object>();
    public Dictionary<string, object> OldVersion = new Dictionary<string, object>();

    private VersionModel() { }
    private static VersionModel _instance = null;
    public static VersionModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new VersionModel();
        }
        return _instance;
    }
}
