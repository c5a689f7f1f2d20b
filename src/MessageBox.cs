using UnityEngine;
using System.Collections;

/// <summary>
/// Tappable banner. It fetches its link and image from the web and falls back to the defaults on
/// error.
/// </summary>
public class MessageBox : MonoBehaviour {

	public string LinkURL;
	public string ImageURL;
	public string DefaultURL;
	public Texture2D DefaultImage;
	
	private WWW linkWWW;
	private WWW imageWWW;
	private string link;

	void Awake()
	{
		Reset();
	}


	// Use this for initialization
	void Start ()
	{
	}
	
	
	void Reset()
	{
		// Both downloads run at the same time. Until LoadLink finishes, link is the default URL.
		link = DefaultURL;
		StartCoroutine("LoadLink");
		StartCoroutine("LoadImage");
	}
	
	
	IEnumerator LoadLink()
	{
		linkWWW = new WWW(LinkURL);
		yield return linkWWW;
		// Any download error selects the default URL. A successful response is used as the link
		// text just as it arrives.
		if (linkWWW.error == null)
		{
			link = linkWWW.text;
		}
		else
			link = DefaultURL;
	}

	IEnumerator LoadImage()
	{
		imageWWW = new WWW(ImageURL);		
		yield return imageWWW;
		if (imageWWW.error == null)
		{
			guiTexture.texture = imageWWW.texture;
		}
		else
			guiTexture.texture = DefaultImage;
	}



	// Update is called once per frame
	protected virtual void Update ()
	{
		// Only the first touch is checked.
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			
			if (guiTexture.HitTest(touch.position) == true)
			{
				// The URL opens when the touch is released over the banner, not when it is
				// pressed.
				if (touch.phase == TouchPhase.Ended)
					Application.OpenURL(link);
			}
		}
	}
	
	
}
