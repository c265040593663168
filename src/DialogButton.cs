/*
 * Makes a sprite with a 3D collider into a pressable button. Each frame while active, it raycasts
 * from the HUD camera through the mouse or, on Android, each touch. A press that starts on its own
 * collider swaps to texture2 and shrinks the sprite with an iTween elastic tween. Release restores
 * texture1 and the base scale, and raises TouchDown_Click_Event only if the release ray still hits
 * the pressed collider. Awake first adapts scale and position to the screen, then stores that
 * result as the base that Reset restores.
 */
using System;
using UnityEngine;




public class DialogButton : MonoBehaviour {
	
	public Sprite texture1;
	public Sprite texture2;
	private bool isTouchDown = false;
	public bool hasTexture = false;
	public bool disabled = false;
	private SpriteRenderer render;
	
	public Camera cam;
	/// <summary>
	/// Non-null only between a press on this button and the next release, so a press that starts
	/// elsewhere and ends here never clicks.
	/// </summary>
	private Transform selected;
	private Vector3 oldPosition;
	private Vector3 oldScale;
	/// <summary>
	/// Base scale, read after the multi-resolution pass. The pressed size subtracts offsetX/offsetY
	/// rather than multiplying: with px 1.2 and offsetX 0.5 the pressed x is 0.7.
	/// </summary>
	public float px, py;
	public bool isActive = true;
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	public int Tagging;

	public bool MultiresPosition = true;
	public bool MultiresScale = true;

	public int DefaultScreenHeight = 640;
	public int DefaultScreenWidth = 960;

	public bool maintainAspectRation = false;


	
	/// <summary>
	/// Raised on release, not on press, with this button's GameObject. It fires even when disabled
	/// is true, because disabled only suppresses the sprite swap and the scaling.
	/// </summary>
	public event System.Action<GameObject> TouchDown_Click_Event;

	
	
	private void Awake() {
		if (cam == null) {
			
			// Without an assigned cam this needs an object tagged HUDCamera; if none is found, the
			// GetComponent call on the result throws.
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>(); 
		}

		// At most one call runs; with both flags false the transform stays as authored.
		if(MultiresScale && MultiresPosition)
						makeMultiresolution (true, true);
				else if (MultiresPosition)
						makeMultiresolution (false, true);
				else if (MultiresScale)
						makeMultiresolution (true, false);


		// Read after the rescale, so presses shrink from the adjusted size and return to it, and
		// Reset restores the adjusted pose.
		px = transform.localScale.x;
		py = transform.localScale.y;

		oldPosition = transform.position;
		oldScale = transform.localScale;
	}

	// Use this for initialization
	void Start () {
		render = gameObject.GetComponent<SpriteRenderer>();
	}
	
	public void Reset() {
		transform.position = oldPosition;
		transform.localScale = oldScale;
	}
	
	public void SetActive(bool s) {
		isActive = s;
	}
	
	public bool GetActive() {
		return isActive;
	}
	
	public void SetDisable(bool s) {
		disabled = s;
	}
	
	public bool isDisabled() {
		return disabled;
	}
	
	public void Normal() {
		// Fetched again so Normal also works when called before Start has cached the renderer.
		render = gameObject.GetComponent<SpriteRenderer>();
		
			
		if (hasTexture && render != null) render.sprite = texture1;
	}
	
	public void Selected() {
		
		if (hasTexture) render.sprite = texture2;
	}
	
	// Update is called once per frame
	void Update () {


		if (isActive == true) {

			

			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
	if (Application.platform == RuntimePlatform.Android) 
	{
	for (int i = 0;i < Input.touchCount; ++i) 

		{
			Touch touch =  Input.GetTouch(i);
			ray = cam.ScreenPointToRay(touch.position);

			if (touch.phase == TouchPhase.Began) {
					// The ray reaches 100 units and must hit this object's own collider; a hit on
					// a child's collider does not count.
					if (Physics.Raycast(ray, out hit, 100) && hit.collider.transform == transform) {
							selected = transform;
							isTouchDown = true;
									if (disabled == false) {
											if (hasTexture)
													render.sprite = texture2;
											iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", (px - offsetX), "y", (py - offsetY), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
									}
							}
						}
			
			if (touch.phase == TouchPhase.Moved) {
					if (selected && disabled == false) {
							if (Physics.Raycast(ray, out hit, 100) && selected == hit.collider.transform) {
									if (isTouchDown) {
											if (hasTexture)
													render.sprite = texture2;
											iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", (px - offsetX), "y", (py - offsetY), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
									} else {
											iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
									}
							}
					}
			} 
			else if (touch.phase == TouchPhase.Ended) 
			{
					if (selected) 
					{
							if (isTouchDown) 
							{
									isTouchDown = false;
									if (disabled == false) 
									{
											iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
											if (hasTexture)
													render.sprite = texture1;
									}
							}
											
							// A click needs a subscriber and a release ray on the pressed
							// collider; selection is cleared whether or not it fires.
							if (Physics.Raycast (ray, out hit, 100) && TouchDown_Click_Event != null && selected == hit.collider.transform) {
							TouchDown_Click_Event (transform.gameObject);
							}
							selected = null;
					}
			}

		 	}
		 }
	else
			{		
				// This path uses mouse button 0 the same way as the touch path: down starts the
				// press, held re-checks it, up ends it.
				if(Input.GetMouseButtonDown(0)) 
						{
		
						if (Physics.Raycast(ray, out hit, 100) && hit.collider.transform == transform) {
								selected = transform;
								isTouchDown = true;
								if (disabled == false) 
									{
									if (hasTexture)
										render.sprite = texture2;
									iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", (px - offsetX), "y", (py - offsetY), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
									}
								}
							}

			if(Input.GetMouseButton(0)) 
							{
		
							if (selected && disabled == false) {
								if (Physics.Raycast(ray, out hit, 100) && selected == hit.collider.transform) {
									if (isTouchDown) {
										if (hasTexture)
											render.sprite = texture2;
										iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", (px - offsetX), "y", (py - offsetY), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
										} else {
										iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
										}
									}
								}
							} 
			else if(Input.GetMouseButtonUp(0)) 
							{
							
		
							if (selected) {
								if (isTouchDown) {
								isTouchDown = false;
								if (disabled == false) {
									iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
									if (hasTexture)
										render.sprite = texture1;
									}
								}
								
								if (Physics.Raycast(ray, out hit, 100) && TouchDown_Click_Event != null && selected == hit.collider.transform ) {
								 TouchDown_Click_Event (transform.gameObject);
								}
								selected = null;
							}
						}// end of touch up
		}
	}
}

	Rect createRect() {
		return new Rect(cam.WorldToScreenPoint(transform.position).x - (Utils.getX(render.sprite.rect.width) / 2),(Screen.height - cam.WorldToScreenPoint(transform.position).y) - Utils.getY(render.sprite.rect.height) / 2, Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height));
	}


	/// <summary>
	/// The factor is (DefaultScreenHeight/DefaultScreenWidth)·(screen width/screen height). At
	/// 1280×720 with the 960×640 defaults it is 0.6667·1.7778 ≈ 1.185, so a local x scale of 1
	/// becomes 1.185; at 960×640 it is 1.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition) {
		float screenw = Screen.width;
				float screenh = Screen.height;

		float sx = transform.localScale.x;
		float sy = transform.localScale.y;
		///////////////////////Scale
//		DefaultScreenHeight/DefaultScreenWidth * screenWidth/screenHeight

		float scalex = sx * DefaultScreenHeight / DefaultScreenWidth * screenw / screenh;
		float scaleyy = sy * DefaultScreenHeight / DefaultScreenWidth * screenw / screenh;

		
		if(MultiresScale)
		{
						// Without aspect lock only x is stretched; with it, y gets the same factor
						// and proportions are kept.
						if (maintainAspectRation == false) {
							
								transform.localScale = new Vector3 (scalex, transform.localScale.y, transform.localScale.z);
							} else {
								transform.localScale = new Vector3 (scalex, scaleyy, transform.localScale.z);
						}
				}

		// Only local x moves, by the same factor: x = 3 becomes about 3.56 at 1280×720. The px
		// here is a local variable, not the field.
		if(MultiresPosition)
		{
						//		/////////////////////Position
						float px = transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth * screenw / screenh;

						transform.localPosition = new Vector3 (px, transform.localPosition.y, transform.localPosition.z);

				}
		}

	

}
