/*
 * Clears cached models, audio and textures and then switches to the scene "kong". It also stores
 * and shows a message string.
 */
using UnityEngine;
using UnityEngine.UI;

public class Messagedemo : MonoBehaviour {

	private Button qu;

	public Text t;

	public string stringtoedit;


	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The caches are cleared before the scene switch.
	/// </summary>
	public void quti()
	{
        UnityEngine.Debug.Log("tuichu");

        ModelObj.GetInstance().clearModelObj();
        AudioObj.GetInstance().clearAudio();
        TextureObj.GetInstance().clearTextureObj();
        SceneCenter.GetInstance().runScene("kong", false, false);

	}
	
	public void messgae(string str)
	{
		// The string is kept in the public field and also written to t.
		stringtoedit = str; 
		

		t.text = stringtoedit;

	}

}
