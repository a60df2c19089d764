/*
 * Drives the drag tools of a spa face scene. A button press calls ActiveBrush with a tool name,
 * which sets tp and IsActive, hides that tool's button and enables the colliders the tool's
 * triggers need. While IsActive, Update moves the selected tool under the pointer each frame, and
 * for Soap and Brush it also paints circles of foam pixels into DrawArea_1's texture. Releasing
 * the mouse calls DeactiveBrush, which returns the tool to the pose held by its ReduceSize
 * component and shows its button again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using K9Games;

public class SpaMaskChanger : MonoBehaviour
{
	public static SpaMaskChanger Instance;
	/// <summary>
	/// Selected tool, where None means nothing is held; Cucumber has no branch in ActiveBrush,
	/// DeactiveBrush or Update.
	/// </summary>
	public enum ProductType
	{
		None,
		Soap,
		Shower,
		Brush,
		Steam,
		PimpleRemover,
		EyeBrowRemover,
        Cotton,
        Cucumber
	}
	public ProductType tp;
	/// <summary>
	/// True from ActiveBrush until DeactiveBrush; Update neither moves nor paints while it is
	/// false.
	/// </summary>
	public bool IsActive;
	public Image DrawArea_1;
	/// <summary>
	/// Brush radius in texture pixels for Circle, replaced by CircleRadius rounded on each painting
	/// frame.
	/// </summary>
	int Rds = 50;
	public Sprite soapFoamSprite;
	public Sprite CreamFoamSprite;
	public GameObject actualSoapTool;
	public GameObject CramBrushTool;
	public GameObject showerToo;
	public GameObject showerButtonDisapp;
	public GameObject soapDisapper;
	public GameObject CreamDisapper;
	public GameObject SteamTool;
	public GameObject SteamDisapper;
	public GameObject PimpleTool;
	public GameObject PimpleRemoverBtn;
	public GameObject EyebrowTool;
	public GameObject EyebrowBtn;
	public GameObject talkamPowder;
    public GameObject talcumPowdersBtn;

	/// <summary>
	/// Loop and pixel variables used only by Circle, kept as fields.
	/// </summary>
	int x, y,
	px, nx, py, ny,
	d;

	RectTransform SoapPos,ShowerPos;
	RectTransform CreamBrushPos,FaceSteamPos;
	RectTransform PimpleEraserPos,EyeBrowEraserPos,CottonPowderPos,CucumberPos;

	public Sprite Pimple_Reduced;

    [Header("------Tool Radius-------")]
    public float CircleRadius;

	void Awake()
	{
		Instance = this;

		ResetSprite ();
	}

	void Start()
	{
		 SoapPos = actualSoapTool.GetComponent<RectTransform>();
		 ShowerPos = showerToo.GetComponent<RectTransform>();
		 CreamBrushPos = CramBrushTool.GetComponent<RectTransform>();
		 FaceSteamPos = SteamTool.GetComponent<RectTransform>();
		 PimpleEraserPos = PimpleTool.GetComponent<RectTransform>();
		 EyeBrowEraserPos = EyebrowTool.GetComponent<RectTransform>();
		 CottonPowderPos = talkamPowder.GetComponent<RectTransform>();
	}

	/// <summary>
	/// Marks PlayerManager.isLongPress and then selects the tool, using the same names as
	/// ActiveBrush.
	/// </summary>
	public void LongButtonPress(string Nm)
	{
		PlayerManager.isLongPress = true;
		ActiveBrush (Nm);
	}

	/// <summary>
	/// Horizontal scrolling is switched off while a tool is held, so dragging the tool doesn't also
	/// scroll this view; DeactiveBrush switches it back on.
	/// </summary>
	public ScrollRect horizontalMovement;


	/// <summary>
	/// Names are matched exactly. Any other string, such as "Cucumber", only disables horizontal
	/// scrolling and leaves tp and IsActive unchanged.
	/// </summary>
	public void ActiveBrush(string Nm)
	{
		horizontalMovement.horizontal = false;

		if (Nm == "Soap")
		{
			// An alpha below full means the draw area was faded, so its old paint is cleared
			// before it is made opaque again.
			if (DrawArea_1.color.a < 1f)
			{
				ResetSprite();

				DrawArea_1.sprite.texture.Apply();
			}
			DrawArea_1.color = new Color32(255,255,255,255);
			// Toggling the object off and on runs its OnDisable and OnEnable callbacks.
			DrawArea_1.gameObject.SetActive(false);
			DrawArea_1.gameObject.SetActive(true);
			soapDisapper.SetActive(false);
			IsActive = true;
			tp = ProductType.Soap;
		}
		else if(Nm=="Shower")
		{
			// The draw area's collider lets the shower's triggers reach it; DeactiveBrush turns it
			// off again.
			DrawArea_1.gameObject.GetComponent<BoxCollider>().enabled = true;
			showerButtonDisapp.SetActive (false);
			IsActive = true;
			showerButtonDisapp.transform.GetChild (0).gameObject.SetActive (true);
			tp = ProductType.Shower;
		}
		else if(Nm == "Brush")
		{
			if (DrawArea_1.color.a < 1f)
			{
				ResetSprite();
				DrawArea_1.sprite.texture.Apply();
			}
			DrawArea_1.color = new Color32(255,255,255,255);
			DrawArea_1.gameObject.SetActive(false);
			DrawArea_1.gameObject.SetActive(true);
			CreamDisapper.SetActive(false);
			IsActive = true;
			tp = ProductType.Brush;
		}
		else if(Nm == "FaceSteam")
		{
			// Steam and the pimple eraser both need the pimple colliders on so their triggers
			// fire; DeactiveBrush turns them off.
			for (int i = 0; i < PimpleSpaRemover.pimple_Img.Length; i++) 
			{
				PimpleSpaRemover.pimple_Img[i].gameObject.GetComponent<BoxCollider> ().enabled = true;
			}
			SteamDisapper.SetActive (false);
			IsActive = true;
			SteamTool.transform.GetChild (0).gameObject.SetActive (true);
			tp = ProductType.Steam;

		}
		else if(Nm == "PimpleEraser")
		{
			for (int i = 0; i < PimpleSpaRemover.pimple_Img.Length; i++) 
			{
				PimpleSpaRemover.pimple_Img[i].gameObject.GetComponent<BoxCollider> ().enabled = true;
			}
			PimpleRemoverBtn.SetActive (false);
			IsActive = true;
			tp = ProductType.PimpleRemover;
		}
		else if(Nm == "EyeBrowEraser")
		{
			for (int i = 0; i < PimpleSpaRemover.pimple_Img.Length; i++) 
			{
				// The eyebrow eraser turns the pimple colliders off and the eyebrow colliders on,
				// so only the eyebrows react to it.
				PimpleSpaRemover.pimple_Img[i].gameObject.GetComponent<BoxCollider> ().enabled = false;
			}
			for (int i = 0; i < EyebrowSpaRemover.EyeBrowImage.Length; i++) 
			{
				EyebrowSpaRemover.EyeBrowImage[i].gameObject.GetComponent<BoxCollider> ().enabled = true;
			}
			EyebrowBtn.SetActive (false);
			IsActive = true;
			tp = ProductType.EyeBrowRemover;
		}
		else if (Nm == "CottonPowder") 
		{
			// The powder target's collider is on only while the cotton is held.
			SpaTalcumPowder.Instance.body.GetComponent<BoxCollider> ().enabled = true;
			talcumPowdersBtn.SetActive (false);
			IsActive = true;
			talkamPowder.transform.GetChild (0).gameObject.SetActive(true);
			tp = ProductType.Cotton;
		}
	}

	/// <summary>
	/// Works from tp, so it must run before tp changes. With tp None it only restores horizontal
	/// scrolling, which is all that a mouse release without a tool does.
	/// </summary>
	public void DeactiveBrush()
	{
		horizontalMovement.horizontal = true;

		if (tp == ProductType.Soap)
		{
			// OrignalPos and OrignalRotation on ReduceSize hold the resting pose the tool returns
			// to.
			actualSoapTool.GetComponent<RectTransform>().anchoredPosition = actualSoapTool.GetComponent<ReduceSize> ().OrignalPos;
			actualSoapTool.transform.rotation = actualSoapTool.GetComponent<ReduceSize> ().OrignalRotation;
			soapDisapper.SetActive(true);
			IsActive = false;
			tp = ProductType.None;
		}
		else if(tp == ProductType.Shower)
		{
			DrawArea_1.gameObject.GetComponent<BoxCollider>().enabled = false;
			// Stops the draw area's Animator along with its collider when the shower is put down.
			DrawArea_1.gameObject.GetComponent<Animator>().enabled = false;
			showerToo.GetComponent<RectTransform>().anchoredPosition = showerToo.GetComponent<ReduceSize> ().OrignalPos;
			showerToo.transform.rotation = showerToo.GetComponent<ReduceSize> ().OrignalRotation;
			IsActive = false;
			showerButtonDisapp.SetActive (true);
			showerButtonDisapp.transform.GetChild (0).gameObject.SetActive (true);
			tp = ProductType.None;
		}
		else if(tp == ProductType.Brush)
		{
			CramBrushTool.GetComponent<RectTransform>().anchoredPosition = CramBrushTool.GetComponent<ReduceSize> ().OrignalPos;
			CramBrushTool.transform.rotation = CramBrushTool.GetComponent<ReduceSize> ().OrignalRotation;
			IsActive = false;
			CreamDisapper.SetActive (true);
			tp = ProductType.None;
		}
		else if(tp == ProductType.Steam)
		{
			Debug.Log ("Hello ");
			for (int i = 0; i < PimpleSpaRemover.pimple_Img.Length; i++) 
			{
				PimpleSpaRemover.pimple_Img[i].gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			SteamTool.GetComponent<RectTransform>().anchoredPosition = SteamTool.GetComponent<ReduceSize> ().OrignalPos;
			SteamTool.transform.rotation = SteamTool.GetComponent<ReduceSize> ().OrignalRotation;
			IsActive = false;
			SteamTool.transform.GetChild (0).gameObject.SetActive (false);
			SteamDisapper.SetActive (true);
			tp = ProductType.None;
		}
		else if(tp == ProductType.PimpleRemover)
		{
			for (int i = 0; i < PimpleSpaRemover.pimple_Img.Length; i++) 
			{
				PimpleSpaRemover.pimple_Img[i].gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			PimpleTool.GetComponent<RectTransform>().anchoredPosition = PimpleTool.GetComponent<ReduceSize> ().OrignalPos;
			PimpleTool.transform.rotation = PimpleTool.GetComponent<ReduceSize> ().OrignalRotation;
			IsActive = false;
			PimpleRemoverBtn.SetActive(true);
			tp = ProductType.None;
		}
		else if(tp == ProductType.EyeBrowRemover)
		{
			for (int i = 0; i < PimpleSpaRemover.pimple_Img.Length; i++) 
			{
				PimpleSpaRemover.pimple_Img[i].gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			for (int i = 0; i < EyebrowSpaRemover.EyeBrowImage.Length; i++) 
			{
				EyebrowSpaRemover.EyeBrowImage[i].gameObject.GetComponent<BoxCollider> ().enabled = false;
			}
			EyebrowTool.GetComponent<RectTransform>().anchoredPosition = EyebrowTool.GetComponent<ReduceSize> ().OrignalPos;
			EyebrowTool.transform.rotation = EyebrowTool.GetComponent<ReduceSize> ().OrignalRotation;
			IsActive = false;
			EyebrowBtn.SetActive (true);
			tp = ProductType.None;
		}
		else if (tp == ProductType.Cotton) 
		{
			SpaTalcumPowder.Instance.body.GetComponent<BoxCollider> ().enabled = false;
			talkamPowder.GetComponent<RectTransform>().anchoredPosition = talkamPowder.GetComponent<ReduceSize> ().OrignalPos;
			talkamPowder.transform.rotation = talkamPowder.GetComponent<ReduceSize> ().OrignalRotation;
			IsActive = false;
			talkamPowder.transform.GetChild (0).gameObject.SetActive(false);
			talcumPowdersBtn.SetActive (true);
			tp = ProductType.None;
		}
	}


	void Update()
	{
        // This is checked before the IsActive test, so on the release frame the tool is put back
        // and nothing is moved or painted.
        if (Input.GetMouseButtonUp(0))
        {
            DeactiveBrush();
        }

		if (IsActive == false)
			return;
			
		Vector2 Pos=Vector2.zero;
		if (tp == ProductType.Soap) 
		{
			Vector3 Picpos=actualSoapTool.transform.GetChild(0).gameObject.GetComponent<RectTransform> ().anchoredPosition;
			// Shifts the pointer from screen pixels to coordinates around the screen centre, then
			// subtracts the first child's anchored offset times SetImageResolution.Instance.scal,
			// so that child lands under the pointer. Example: on a 1080 by 1920 screen, with the
			// pointer at (640, 960) and a zero child offset, localPosition becomes (100, 0, 0).
			SoapPos.localPosition = new Vector3((-Screen.width/2f),(-Screen.height/2f),0)+Input.mousePosition-Picpos*SetImageResolution.Instance.scal;
			Pos = SoapPos.anchoredPosition;
			Rds = Mathf.RoundToInt (CircleRadius);
		}
		else if(tp == ProductType.Shower)
		{
			// Here the offset comes from the shower button's child, while the shower tool itself
			// is the one moved.
			Vector3 Picpos=showerButtonDisapp.transform.GetChild(0).gameObject.GetComponent<RectTransform> ().anchoredPosition;
			ShowerPos.localPosition = new Vector3((-Screen.width/2f),(-Screen.height/2f),0)+Input.mousePosition-Picpos*SetImageResolution.Instance.scal;
		}
		else if(tp == ProductType.Brush)
		{
			Vector3 Picpos=CramBrushTool.transform.GetChild(0).gameObject.GetComponent<RectTransform> ().anchoredPosition;
			CreamBrushPos.localPosition = new Vector3((-Screen.width/2f),(-Screen.height/2f),0)+Input.mousePosition-Picpos*SetImageResolution.Instance.scal;
			Pos = CreamBrushPos.anchoredPosition;
			Rds = Mathf.RoundToInt (CircleRadius);
		}
		else if(tp == ProductType.Steam)
		{
			Vector3 Picpos=SteamTool.transform.GetChild(0).gameObject.GetComponent<RectTransform> ().anchoredPosition;
			FaceSteamPos.localPosition = new Vector3((-Screen.width/2f),(-Screen.height/2f),0)+Input.mousePosition-Picpos*SetImageResolution.Instance.scal;
		}
		else if(tp == ProductType.PimpleRemover)
		{
			Vector3 Picpos=PimpleTool.transform.GetChild(0).gameObject.GetComponent<RectTransform> ().anchoredPosition;
			PimpleEraserPos.localPosition = new Vector3((-Screen.width/2f),(-Screen.height/2f),0)+Input.mousePosition-Picpos*SetImageResolution.Instance.scal;
		}
		else if(tp == ProductType.EyeBrowRemover)
		{
			Vector3 Picpos=EyebrowTool.transform.GetChild(0).gameObject.GetComponent<RectTransform> ().anchoredPosition;
			EyeBrowEraserPos.localPosition = new Vector3((-Screen.width/2f),(-Screen.height/2f),0)+Input.mousePosition-Picpos*SetImageResolution.Instance.scal;
		}
		else if (tp == ProductType.Cotton) 
		{
			Vector3 Picpos=talkamPowder.transform.GetChild(0).gameObject.GetComponent<RectTransform> ().anchoredPosition;
			Debug.Log (Picpos);
			CottonPowderPos.localPosition = new Vector3((-Screen.width/2f),(-Screen.height/2f),0)+Input.mousePosition-Picpos*SetImageResolution.Instance.scal;
		}
		
		// Only Soap and Brush paint; the other tools act through their trigger colliders.
		if (tp == ProductType.Soap || tp == ProductType.Brush)
		{
			Vector2 localpos = Vector2.zero;
			// The tool's anchoredPosition is passed as the screen point and mapped into
			// DrawArea_1's local space.
			RectTransformUtility.ScreenPointToLocalPointInRectangle (DrawArea_1.rectTransform, Pos, Camera.main, out localpos);

			Circle (Mathf.RoundToInt(localpos.x), Mathf.RoundToInt(localpos.y), Rds);

			// SetPixel changes stay in the CPU copy until Apply uploads them, so this runs once
			// per frame after the whole circle is written.
			DrawArea_1.sprite.texture.Apply ();
		}
	}

	public void ResetSprite()
	{
		// The foam texture's pixel array is read only for its length. SetPixels needs that length
		// to match the draw area texture's size, and both textures must be readable.
		Color[] reset = soapFoamSprite.texture.GetPixels ();
		for (int i = 0; i < reset.Length; i++) 
		{
			reset[i] = Color.clear;
		}
		DrawArea_1.sprite.texture.SetPixels (reset);
		DrawArea_1.sprite.texture.Apply ();
	}

	/// <summary>
	/// Fills a disc of radius r around (cx, cy) by walking one quarter and mirroring each point
	/// into all four quarters. Each point copies the pixel at the same coordinates from the foam or
	/// cream texture. Example: r = 50 and x = 30 give d = ceil(sqrt(2500 - 900)) = 40, so y runs
	/// from 0 to 40 in that column. Pixels on the axes are written twice.
	/// </summary>
	void Circle(int cx, int cy, int r)
	{
		for (x = 0; x <= r; x++) {
			d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
			for (y = 0; y <= d; y++)
			{
				if (tp == ProductType.Soap) 
				{
					px = cx + x;
					nx = cx - x;
					py = cy + y;
					ny = cy - y;

					Color FoamPixel = soapFoamSprite.texture.GetPixel (px, py);
					DrawArea_1.sprite.texture.SetPixel (px, py, FoamPixel);

					Color FoamPixel2 = soapFoamSprite.texture.GetPixel (nx, py);
					DrawArea_1.sprite.texture.SetPixel (nx, py, FoamPixel2);

					Color FoamPixel3 = soapFoamSprite.texture.GetPixel (px, ny);
					DrawArea_1.sprite.texture.SetPixel (px, ny, FoamPixel3);

					Color FoamPixel4 = soapFoamSprite.texture.GetPixel (nx, ny);
					DrawArea_1.sprite.texture.SetPixel (nx, ny, FoamPixel4);
				}
				else if (tp == ProductType.Brush)
				{
					px = cx + x;
					nx = cx - x;
					py = cy + y;
					ny = cy - y;

					Color FoamPixel = CreamFoamSprite.texture.GetPixel (px, py);
					DrawArea_1.sprite.texture.SetPixel (px, py, FoamPixel);

					Color FoamPixel2 = CreamFoamSprite.texture.GetPixel (nx, py);
					DrawArea_1.sprite.texture.SetPixel (nx, py, FoamPixel2);

					Color FoamPixel3 = CreamFoamSprite.texture.GetPixel (px, ny);
					DrawArea_1.sprite.texture.SetPixel (px, ny, FoamPixel3);

					Color FoamPixel4 = CreamFoamSprite.texture.GetPixel (nx, ny);
					DrawArea_1.sprite.texture.SetPixel (nx, ny, FoamPixel4);
				}
			}
		}
	}
}
