/*
 * A single shared Texture2D reference outside any scene object. settextureObj replaces it,
 * clearTextureObj sets it to null, and gettextureObj returns null until it is set or after it is
 * cleared.
 */
using UnityEngine;

public class TextureObj  {


    private Texture2D _textureObj;
    private TextureObj()
    {
    }
    private static TextureObj _instance = null;
    public static TextureObj GetInstance()
    {
        if (_instance == null)
        {
            _instance = new TextureObj();
        }
        return _instance;
    }
    public void settextureObj(Texture2D _obj)
    {
        _textureObj = _obj;
    }
    public Texture2D gettextureObj()
    {
        return _textureObj;
    }
    public void clearTextureObj()
    {
        _textureObj = null;
    }
}
