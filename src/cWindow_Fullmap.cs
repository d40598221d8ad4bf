/*
 * Draws a full-screen map with one cursor for the player's own position and one for each
 * discovered point of interest. fullyInit runs once and caches the map texture's pixel size and
 * the on-screen image size, so cursor_SetPosition can scale map coordinates onto the image. Each
 * sync hides every pooled cursor, then reactivates them one by one from the pool, cloning the
 * template cursor when no free one is left.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class cWindow_Fullmap : cWindow
{
	public static cWindow_Fullmap mSpecificClassInstance = null;

	private Image				mImage_Map;

	/// <summary>
	/// Filled in fullyInit from the image rectangle; the half sizes shift results so the image
	/// centre maps to local 0,0.
	/// </summary>
	private float				mMapWindowSizeX = 0;
	private float				mMapWindowSizeY = 0;
	private float				mMapWindowSizeXHalf = 0;
	private float				mMapWindowSizeYHalf = 0;
	private float				mPixelsInMapImageX = 0;
	private float				mPixelsInMapImageY = 0;

	private cGUIButton			mButton_Close;

	private cGUIButton_MapCursor		mCursor_Me;
	/// <summary>
	/// The cursor pool. Entry 0 wraps the template object from the scene, and every later cursor is
	/// cloned from it; only the first mCursorContainer_Total entries are filled.
	/// </summary>
	private cGUIButton_MapCursor[]		mCursorContainer;
	private int							mCursorContainer_Total = 0;


	private void Awake()
	{
		mSpecificClassInstance = this;

		gameObject.SetActive(false);
		mWindowType = WINDOWTYPE_CRITICAL;
	}
	override public void fullyInit()
	{
		if (mHasFullyInit == true)
			return;
		mHasFullyInit = true;

		this.windowPosition_Set();

		backdrop_Create(transform.Find("backdrop"));

		Transform		aTransform_Map;
		aTransform_Map		=  transform.Find("imageMap");
		mImage_Map			= aTransform_Map.GetComponent<Image>();

		mPixelsInMapImageX		= mImage_Map.sprite.texture.width;
		mPixelsInMapImageY		= mImage_Map.sprite.texture.height;

		mMapWindowSizeX			= mImage_Map.rectTransform.rect.width;
		mMapWindowSizeY			= mImage_Map.rectTransform.rect.height;

		mMapWindowSizeXHalf			= mMapWindowSizeX * 0.5f;
		mMapWindowSizeYHalf			= mMapWindowSizeY * 0.5f;


		Transform			aTransform_Cursor		= transform.Find("cursorMe");
		mCursor_Me			= new cGUIButton_MapCursor(this, aTransform_Cursor.gameObject);
		mCursor_Me.setSprite(DBPOI.mBaseTypeCursorSprite[DBPOI.BASETYPE_MYLOCATION]);

		// The pool starts with room for 100 cursors, and cursor_FindFree grows it by 25 when it is
		// full.
		mCursorContainer	= new cGUIButton_MapCursor[100];
		aTransform_Cursor		= transform.Find("cursorContainer");
		aTransform_Cursor		= aTransform_Cursor.Find("cursorTemplate");
		mCursorContainer[0]	= new cGUIButton_MapCursor(this, aTransform_Cursor.gameObject);
		mCursorContainer_Total		= 1;

		mButton_Close				= new cGUIButton(this, transform.Find("buttonClose").gameObject);

		joypad_SetupMapping();
	}
	override public void onActivated()
	{
		sync();
	}
	override public void onDeactivated()
	{
	}
	override public cGUIButton joypad_GetDefaultButtonFromJoypadComeIntoScope()
	{
		return mButton_Close;
	}
	private void joypad_SetupMapping()
	{
		joypad_CreateExtension();
		mButton_Close.joypad_CreateExtension();
	}

	public void sync()
	{
		if (mIsActive == false)
			return;

		cursor_HideAll();

		// The player cursor sits outside the pool, so cursor_HideAll leaves it alone.
		cursor_SetPosition(mCursor_Me, cCamera.mMapPosition);
		mCursor_Me.setAnimation(ref DBPOI.mBaseTypeAnimationName[DBPOI.BASETYPE_MYLOCATION]);

		cPOIData		aPOI;
		cGUIButton_MapCursor	aCursor;
		for (int i = 0; i < DBPOI.mTotal_YSorted; i++)
		{
			aPOI		= DBPOI.mData_SORTED_BY_Y_VALUE[i];
			// Skips entries that are null, have database index 0, or are not yet discovered.
			if (aPOI != null && aPOI.mIndexInDatabase != 0)
			{
				if (aPOI.mHasBeenDiscovered == true)
				{
					aCursor		= cursor_FindFree();
					aCursor.setSprite(aPOI.mSprite);
					aCursor.setAnimation(ref aPOI.mAnimationName);

					cursor_SetPosition(aCursor, aPOI.mMapPosition);
				}
			}
		}
	}
	private void cursor_SetPosition(cGUIButton_MapCursor cIn, cMapPosition posIn, int offsetXIn = 0, int offsetYIn = -7)
	{
		// Scales map pixels to the image rectangle and recentres them. With a 512-pixel-wide
		// texture on a 256-wide image, mX 256 gives 256 / 512 * 256 - 128 = 0, the centre. Y is
		// negated so a larger map Y moves down the screen, and the default offset of -7 raises the
		// cursor by seven map pixels.
		cIn.mRectTransform.localPosition	= new Vector2((((float)(posIn.mX + offsetXIn) / mPixelsInMapImageX) * mMapWindowSizeX) - mMapWindowSizeXHalf,
												-((((float)(posIn.mY + offsetYIn) / mPixelsInMapImageY) * mMapWindowSizeY) - mMapWindowSizeYHalf));
	}
	private void cursor_HideAll()
	{
		for (int i = 0; i < mCursorContainer_Total; i++)
		{
			mCursorContainer[i].mGameObject.SetActive(false);
		}
	}
	private cGUIButton_MapCursor cursor_FindFree()
	{
		// Reuses the first inactive cursor; because sync hides them all first, cursors are handed
		// out in pool order, starting with the template.
		for (int i = 0; i < mCursorContainer_Total; i++)
		{
			if (mCursorContainer[i].mGameObject.activeSelf == false)
			{
				mCursorContainer[i].mGameObject.SetActive(true);
				return mCursorContainer[i];
			}
		}
		if (mCursorContainer_Total >= mCursorContainer.Length)
		{
			System.Array.Resize(ref mCursorContainer, mCursorContainer.Length + 25);
		}
		// Clones share the template's parent, so they sit in the same container.
		GameObject				aGameObject			= GameObject.Instantiate(mCursorContainer[0].mGameObject, mCursorContainer[0].mGameObject.transform.parent);
		cGUIButton_MapCursor	aButton_MapCursor	= new cGUIButton_MapCursor(this, aGameObject);
		mCursorContainer[mCursorContainer_Total]	= aButton_MapCursor;
		mCursorContainer_Total++;
		aButton_MapCursor.mGameObject.SetActive(true);
		return aButton_MapCursor;
	}

	override public bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
	{
		if (bIn == mButton_Close)
		{
			// Closing by button, by backdrop click or by back request all hide the window and play
			// the back sound.
			button_HandleCancelOrBackRequest(clickInfoIn);
			return true;
		}
		return false;
	}
	override public void onBackdropClicked()
	{
		setActive(false);
		sfx_PlayGenericBack();
	}
	override public void button_HandleCancelOrBackRequest(cClickInfo clickInfoIn)
	{
		setActive(false);
		sfx_PlayGenericBack();
	}
}
